using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The level timer on the timer Text of the Canvas. GameManager gives it the level's total_time; it
/// counts down in game time, so it stands still while the game is paused, and at 0 the level is lost.
/// </summary>
public class time_time : MonoBehaviour
{
	public float total_time;
	Text timeText;

	void Start ()
	{
		timeText = GetComponent<Text>();
	}

	void Update ()
	{
		if (total_time <= 0)
			return;
		total_time -= Time.deltaTime;
		if (total_time <= 0)
		{
			total_time = 0;
			PlayerPrefs.SetInt("Condition", 2);
			Application.LoadLevel("GameOver");
		}
		timeText.text = ((int)total_time / 60) + ":" + ((int)total_time % 60).ToString("00");
	}
}
