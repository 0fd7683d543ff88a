/*
 * Reads the saved level id, shows only the matching level object with its completion text, and
 * records the current scene name; ids of 20 or more index the array from 20.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class LevelOpen : MonoBehaviour
{
	public GameObject[] Levels;
	public Text WinText;
	void Awake () 
	{
		for (int i = 0; i < Levels.Length; i++) 
		{
			Levels[i].SetActive(false);
		}

		
		// Id 23, for example, activates Levels[3], and the text reads LEVEL 24 COMPLETE.
		if(PlayerPrefs.GetInt("LevelOpen")>=20){
			Levels[PlayerPrefs.GetInt ("LevelOpen")-20].SetActive(true);
		}else{
				Levels[PlayerPrefs.GetInt ("LevelOpen")].SetActive(true);
		}
		
		WinText.text = "LEVEL "+ (PlayerPrefs.GetInt ("LevelOpen")+1) + " COMPLETE";
		PlayerPrefs.SetString("SaveLevelName", Application.loadedLevelName);
		print("active scene name is ......................."+PlayerPrefs.GetString("SaveLevelName"));
	}
	public void NextLevel()
	{
		for (int i = 0; i < Levels.Length; i++) 
		{
			Levels[i].SetActive(false);
		}
		if(PlayerPrefs.GetInt("LevelOpen")>=20){
			SceneManager.LoadSceneAsync(4);
			Levels[PlayerPrefs.GetInt ("LevelOpen")-20].SetActive(true);
			
		}else{
			SceneManager.LoadSceneAsync(3);
			Levels[PlayerPrefs.GetInt ("LevelOpen")].SetActive(true);		
		}		
	}
	public void Retry()
	{
		// Lowers the saved level id by one, so 5 becomes 4.
		PlayerPrefs.SetInt ("LevelOpen" , PlayerPrefs.GetInt ("LevelOpen")-1);
	}
}
