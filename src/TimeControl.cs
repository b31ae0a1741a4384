/*
 * Pauses with Space and picks one of nine game-speed levels with the arrow keys. TimeSpeed holds
 * the level, 1 to 9, and each level maps to a fixed Time.timeScale, with level 5 at normal speed.
 * ifm is true while paused, and the slider mirrors the level. Because Time.deltaTime follows
 * timeScale, the level sets how fast frame-time-based movement, such as Ai1's slide, runs.
 */
using UnityEngine;
using UnityEngine.UI;
public class TimeControl : MonoBehaviour {
    public bool ifm;
    public GameObject slider;
    public float TimeSpeed = 5;
	private void Update () {
        if (Input.GetKeyDown(KeyCode.Space)){
            // ifm starts false unless set in the editor, so the first Space pauses by setting
            // timeScale to 0. The next Space restores the timeScale of the current level.
            if (ifm) {
                ifm = false;
                // A TimeSpeed that matches no case, such as 5.5 set in the editor, leaves
                // timeScale unchanged.
                switch (TimeSpeed) {
                    case 1:
                        Time.timeScale = 0.2f;
                        break;

                    case 2:
                        Time.timeScale = 0.3f;
                        break;
                    case 3:
                        Time.timeScale = 0.5f;
                        break;
                    case 4:
                        Time.timeScale = 0.7f;
                        break;
                    case 5:
                        Time.timeScale = 1f;
                        break;
                    case 6:
                        Time.timeScale = 1.4f;
                        break;
                    case 7:
                        Time.timeScale = 2;
                        break;
                    case 8:
                        Time.timeScale = 3;
                        break;
                    case 9:
                        Time.timeScale = 5;
                        break;
                }
            }
            else {
                ifm = true;
                Time.timeScale = 0;
            }
        }
        // Stepping speed while paused keeps timeScale at 0; the new level applies when Space
        // resumes.
        if (Input.GetKeyDown(KeyCode.LeftArrow)) {
            // The level stays within 1 to 9, so Left at 1 or Right at 9 does nothing. Example:
            // level 5 runs at 1x, and Left gives level 4 and timeScale 0.7.
            if (TimeSpeed > 1) {
                TimeSpeed--;
                switch (TimeSpeed) {
                    case 1:
                        Time.timeScale = 0.2f;
                        break;
                    case 2:
                        Time.timeScale = 0.3f;
                        break;
                    case 3:
                        Time.timeScale = 0.5f;
                        break;
                    case 4:
                        Time.timeScale = 0.7f;
                        break;
                    case 5:
                        Time.timeScale = 1f;
                        break;
                    case 6:
                        Time.timeScale = 1.4f;
                        break;
                    case 7:
                        Time.timeScale = 2;
                        break;
                    case 8:
                        Time.timeScale = 3;
                        break;
                    case 9:
                        Time.timeScale = 5;
                        break;
                }
                if (ifm) {
                    Time.timeScale = 0;
                }
                // The slider updates only when the level changes, and it must carry a Slider
                // component.
                slider.GetComponent<Slider>().value = TimeSpeed;
            }
        }
        else if (Input.GetKeyDown(KeyCode.RightArrow)) {
            // Left is checked first, so if both arrows go down in the same frame only Left counts.
            if (TimeSpeed < 9) {
                TimeSpeed++;
                switch (TimeSpeed) {
                    case 1:
                        Time.timeScale = 0.2f;
                        break;
                    case 2:
                        Time.timeScale = 0.3f;
                        break;
                    case 3:
                        Time.timeScale = 0.5f;
                        break;
                    case 4:
                        Time.timeScale = 0.7f;
                        break;
                    case 5:
                        Time.timeScale = 1f;
                        break;
                    case 6:
                        Time.timeScale = 1.4f;
                        break;
                    case 7:
                        Time.timeScale = 2;
                        break;
                    case 8:
                        Time.timeScale = 3;
                        break;
                    case 9:
                        Time.timeScale = 5;
                        break;
                }
                if (ifm) {
                    Time.timeScale = 0;
                }
                slider.GetComponent<Slider>().value = TimeSpeed;
            }
        }
    }
}
