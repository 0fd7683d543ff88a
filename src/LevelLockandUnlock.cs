/*
 * Loads scene 4 for level ids of 20 and up, else scene 3, and saves the id.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;


public class LevelLockandUnlock : MonoBehaviour
{
void Start () 
{
}

public void LevelSelected(int id)
{
if(id >= 20){
SceneManager.LoadSceneAsync(4);
}else{
SceneManager.LoadSceneAsync(3);
}
PlayerPrefs.SetInt ("LevelOpen" , id);
}
}
