/*
 * Types out a high-score label by showing each string of highscoreTxt in turn, one every 0.1
 * seconds, then deactivates its own object 0.1 seconds after the last string.
 */
using UnityEngine;

public class AnimateHighScore : MonoBehaviour {
  public UILabel highScore;
  public string[] highscoreTxt = new string[] 
  {	"H_",
	"HI_",
	"HIG_",
	"HIGH_",
	"HIGH _",
	"HIGH S_",
	"HIGH S_",
	"HIGH SC_",
	"HIGH SCO_",
	"HIGH SCOR_",
	"HIGH SCORE",
	};
  private int  count = 0;
	// Use this for initialization
	void Start () {
	}
	
	// Update is called once per frame
	void Update () {
	}
	
   public void showHighScoreMsg()
   {
	   gameObject.SetActive(true);
	   highScore.text = string.Empty;
	   animateHighScore();
   }
   
   /// <summary>
   /// Reschedules itself with Invoke. count persists between calls and returns to 0 only when the
   /// sequence ends, so the eleven strings take about 1.1 seconds before the hide.
   /// </summary>
   private void animateHighScore()
   {
	   if(count < highscoreTxt.Length)
	   {
		   highScore.text = highscoreTxt[count];
		   count ++;
		   Invoke("animateHighScore", 0.1f);
	   }
	   else{
		   count = 0;
		   hideHighScoreMsg();
	   }
   }
   public void hideHighScoreMsg()
   {
	   gameObject.SetActive(false);
   }
}
