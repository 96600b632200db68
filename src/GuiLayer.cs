/*
 * Draws an overlay laid out at 1024x768 and scaled to the screen, with a title label and a button
 * that loads StartMenu.
 */
using UnityEngine;

public class GuiLayer : MonoBehaviour 
{
	void OnGUI()
	{
		GUI.matrix = Matrix4x4.Scale(new Vector3(Screen.width / 1024.0f, Screen.height / 768.0f, 1));
		GUI.Box(new Rect(0, -4, 1024, 30), string.Empty);
		GUILayout.Label("Multi layers example");
		

		if (GUI.Button(new Rect(412, 700, 200, 50), "Main menu"))
		{
			Application.LoadLevel("StartMenu");
		}
	}
}
