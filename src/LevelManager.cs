/*
 * Activates the content for GameConstants.activeLevel when the gameplay scene starts and places
 * the player at that level's spawn point. In test mode, Awake can override the level and character
 * from inspector values. Because Awake runs before any Start, GamePlayManager.Start already sees
 * that override. Level 1 is the exception: the player, dialog and canvas stay hidden behind
 * startScene until GamePlayManager.startGame takes over.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class LevelManager : MonoBehaviour {
	
	/// <summary>
	/// When true, Awake replaces the stored level and character with the inspector fields level and
	/// character.
	/// </summary>
	public bool testMode;

	public GamePlayManager gpm;
	public GameObject[] levels;
	public GameObject[] startingPoints;
	public GameObject startScene;
	public GameObject level5Civilian;
	public GameObject level1Bomb;
	public GameObject level5Bomb;
	public GameObject level8Bomb;
	public GameObject[] level8Terrorist;
	public int level = 1;
	public int character = 1;

	void Awake(){
		if (testMode) {
			GameConstants.activeLevel = level;
			GameConstants.activeCharacter = character;
		}
	}

	// Use this for initialization
	void Start () {
		loadLevel ();
	}
	
	public void loadLevel(){
		// The character number is passed straight to StartWeapon, so activeCharacter selects the
		// starting weapon.
		gpm.player.GetComponent<vp_FPWeaponHandler> ().StartWeapon = GameConstants.activeCharacter;
		// Level N enables levels[N-1] and moves the player to startingPoints[N-1]; level 4 uses
		// index 3. Both arrays therefore need as many entries as the highest level played, and
		// values outside 1 to 15 change nothing.
		switch (GameConstants.activeLevel) {
		case 1:
			// Level 1 starts in its intro: the player stays inactive and startScene is shown
			// instead of levels[0].
			gpm.player.SetActive (false);
			gpm.dialogScript.gameObject.SetActive(false);
			gpm.mainCanvas.SetActive (false);
			startScene.SetActive (true);
			break;
		case 2:
			// Levels 2 to 8 also enable the dialog object, while levels 9 to 15 leave it as the
			// scene set it.
			gpm.dialogScript.gameObject.SetActive(true);
			levels [1].SetActive (true);

			gpm.player.transform.position = startingPoints [1].gameObject.transform.position;
			gpm.player.transform.rotation = startingPoints [1].gameObject.transform.rotation;
			break;
		case 3:
			levels [2].SetActive (true);
			gpm.dialogScript.gameObject.SetActive(true);
			gpm.player.transform.position = startingPoints [2].gameObject.transform.position;
			gpm.player.transform.rotation = startingPoints [2].gameObject.transform.rotation;
			break;
		case 4:
			levels [3].SetActive (true);
			gpm.dialogScript.gameObject.SetActive(true);
			gpm.player.transform.position = startingPoints [3].gameObject.transform.position;
			gpm.player.transform.rotation = startingPoints [3].gameObject.transform.rotation;
			break;
		case 5:
			levels [4].SetActive (true);
			gpm.dialogScript.gameObject.SetActive(true);
			gpm.player.transform.position = startingPoints [4].gameObject.transform.position;
			gpm.player.transform.rotation = startingPoints [4].gameObject.transform.rotation;
			break;
		case 6:
			levels [5].SetActive (true);
			gpm.dialogScript.gameObject.SetActive(true);
			gpm.player.transform.position = startingPoints [5].gameObject.transform.position;
			gpm.player.transform.rotation = startingPoints [5].gameObject.transform.rotation;
			break;
		case 7:
			levels [6].SetActive (true);
			gpm.dialogScript.gameObject.SetActive(true);
			gpm.player.transform.position = startingPoints [6].gameObject.transform.position;
			gpm.player.transform.rotation = startingPoints [6].gameObject.transform.rotation;
			break;
		case 8:
			levels [7].SetActive (true);
			gpm.dialogScript.gameObject.SetActive(true);
			gpm.player.transform.position = startingPoints [7].gameObject.transform.position;
			gpm.player.transform.rotation = startingPoints [7].gameObject.transform.rotation;
			break;
		case 9:
			levels [8].SetActive (true);
			gpm.player.transform.position = startingPoints [8].gameObject.transform.position;
			gpm.player.transform.rotation = startingPoints [8].gameObject.transform.rotation;
			break;
		case 10:
			levels [9].SetActive (true);
			gpm.player.transform.position = startingPoints [9].gameObject.transform.position;
			gpm.player.transform.rotation = startingPoints [9].gameObject.transform.rotation;
			break;
		case 11:
			levels [10].SetActive (true);
			gpm.player.transform.position = startingPoints [10].gameObject.transform.position;
			gpm.player.transform.rotation = startingPoints [10].gameObject.transform.rotation;
			break;
		case 12:
			levels [11].SetActive (true);
			gpm.player.transform.position = startingPoints [11].gameObject.transform.position;
			gpm.player.transform.rotation = startingPoints [11].gameObject.transform.rotation;
			break;
		case 13:
			levels [12].SetActive (true);
			gpm.player.transform.position = startingPoints [12].gameObject.transform.position;
			gpm.player.transform.rotation = startingPoints [12].gameObject.transform.rotation;
			break;
		case 14:
			levels [13].SetActive (true);
			gpm.player.transform.position = startingPoints [13].gameObject.transform.position;
			gpm.player.transform.rotation = startingPoints [13].gameObject.transform.rotation;
			break;
		case 15:
			levels [14].SetActive (true);
			gpm.player.transform.position = startingPoints [14].gameObject.transform.position;
			gpm.player.transform.rotation = startingPoints [14].gameObject.transform.rotation;
			break;
		default:
			break;
		}
	}

	public void startGame(){
	}

	/// <summary>
	/// Shows or hides the player and the main camera together, so neither stays active without the
	/// other.
	/// </summary>
	public void togglePlayer(bool val){
		if (val) {
			gpm.player.SetActive (true);
			gpm.mainCam.SetActive (true);
		} else {

			gpm.player.SetActive (false);
			gpm.mainCam.SetActive (false);
		}
	}
}
