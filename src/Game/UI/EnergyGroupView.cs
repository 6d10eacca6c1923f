/*
 * Row of fuel icons cloned from a template Image: one per energy unit, white while available, grey
 * once spent, and destroyed when the UI is cleared.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

namespace Game.UI
{
    public class EnergyGroupView : MonoBehaviour
    {
        [SerializeField]
        private Image fuleImage;
        private List<Image> fuleImageList = new List<Image>();

        /// <summary>
        /// The template is active only while cloning, so clones start active and the template stays
        /// hidden; the list is cleared but earlier clones are not destroyed here, which
        /// AllClearFule does on Title and GameOver.
        /// </summary>
        public void SetFuleImage(int count)
        {
            fuleImageList.Clear();
            fuleImage.gameObject.SetActive(true);
            for (int i = 0; i < count; i++)
            {
                var image = Instantiate(fuleImage);
                image.rectTransform.SetParent(transform);
                fuleImageList.Add(image);
            }
            fuleImage.gameObject.SetActive(false);
        }

        public void EnableFuleImage()
        {
            foreach(var image in fuleImageList)
            {
                image.color = Color.white;
            }
        }

        public void DisabledFuleImage(int energy)
        {
            // Greys icons from the end down to index energy: e.g. 20 icons and energy 17 grey
            // indices 19 to 17, leaving 17 white.
            for(int i = fuleImageList.Count - 1 ; i >= energy; i--)
            {
                fuleImageList[i].color = Color.gray;
            }
        }

        public void AllClearFule()
        {
            foreach(var image in fuleImageList)
            {
                Destroy(image.gameObject);
            }
            fuleImageList.Clear();
        }
    }
}
