using UnityEngine;

/// <summary>
/// Holds the level being played and starts a level from the level buttons of the stage panels.
/// </summary>
public class StageLevels : MonoBehaviour {

	/// <summary>
	/// The level being played, 1 to 30; 0 before any is chosen. It outlives the stage scene, so
	/// NextLevels can raise it.
	/// </summary>
	static public int count = 0;

	/// <summary>
	/// Level button: plays that level in its stage's scene, 1 for levels 1-10, 2 for 11-20 and 3 for
	/// 21-30.
	/// </summary>
	public void PlayLevel (int level) {

		count = level;
		Application.LoadLevel ((level - 1) / 10 + 1);
	}
}
