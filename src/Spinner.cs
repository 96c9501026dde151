/*
 * Plays a looping sprite-frame loading animation over a transparent overlay and dims the two score
 * labels while it runs. startLoader enables the sprite, sets the shared Constants.Loader flag and
 * starts spinLoader, which reschedules itself; stopLoader cancels that loop and restores
 * everything. The isRunning flag makes repeated start or stop calls do nothing.
 */
using UnityEngine;




public class Spinner : MonoBehaviour {







    void Start() {



    }



    void Update() {



    }



    public void startLoader() {

        if (!isRunning) {

            isRunning = true;

            mySpriteScript.enabled = true;

            isColorSet = false;

            setColor();

            Constants.Loader = true;

            mySpriteScript.spriteName = "Load0";

            transparent.SetActive(true);

            spinLoader();

        }

    }

    void spinLoader()

    {

        // The count runs 1 to 8 and wraps when it reaches 9, so the frames cycle Load1 to Load8.
        count++;

        if (count == 9)

            count = 1;

        mySpriteScript.spriteName = mySprite + count;

        // The loop is rescheduled by method name every 0.12 seconds, so renaming spinLoader
        // silently stops it.
        Invoke("spinLoader", 0.12f);

    }

    public void stopLoader() {

        if (isRunning) {

            setColor(false);

            CancelInvoke("spinLoader");

            isRunning = false;

            count = 0;

            mySpriteScript.spriteName= "Load0";

            Constants.Loader = false;

            transparent.SetActive(false);

            mySpriteScript.enabled = false;

        }

    }

    public void setColor(bool decrease=true) {

        // Both labels change alpha only when bestpoints is active, so the score label stays
        // undimmed whenever the best label is hidden.
        if(bestpoints.gameObject.activeSelf)
        {
            Color col = bestpoints.color;
            col.a = decrease?0.5f:1f;
            bestpoints.color = col;
            col = scorepoints.color;
            col.a = decrease ? 0.5f : 1f;
            
            scorepoints.color = col;
        }
        

    }
    public   UISprite mySpriteScript;
   public  GameObject transparent;
    public UILabel scorepoints, bestpoints;
    bool isRunning = false;
    int count;
    string mySprite="Load";
    bool isColorSet;
}
