/*
 * Score label view: writes the integer score as text and shows or hides the label's GameObject.
 */
using UnityEngine;
using UnityEngine.UI;

namespace Game.UI
{
    public class GameUIView : MonoBehaviour
    {
        [SerializeField]
        private Text score;

        public void SetScoreText(int score)
        {
            // this. is needed because the parameter has the same name as the field.
            this.score.text = score.ToString();
        }

        public void HideScoreText()
        {
            score.gameObject.SetActive(false);
        }

        public void ShowScoreText()
        {
            score.gameObject.SetActive(true);
        }
    }
}
