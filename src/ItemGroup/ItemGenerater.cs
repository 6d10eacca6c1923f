/*
 * Spawns a random item prefab at a random x within the camera width each time this object has
 * risen 10 units since the last spawn, only between Init and StopGenerate.
 */
using System.Collections.Generic;
using Manager;
using UnityEngine;

namespace ItemGroup
{
    public class ItemGenerater : MonoBehaviour
    {
        [SerializeField]
        private List<GameObject> itemList;

        private bool isGenerate;
        private float previousY;

        public void Init()
        {
            previousY = 0;
            isGenerate = true;
        }

        public void StopGenerate()
        {
            isGenerate = false;
            previousY = 0;
        }

        private void GenerateItem()
        {
            // The int overload of Random.Range excludes the maximum, so any list index can be
            // picked.
            var index = Random.Range(0, itemList.Count);
            var obj = itemList[index];
            var halfWidth = GameManager.Instance.GetCameraWidth() / 2;
            var x = Random.Range(-halfWidth, halfWidth);
            var item = Instantiate(obj);
            item.transform.position = new Vector3(x, transform.position.y, 0);
        }

        private void Update()
        {
            var nowY = transform.position.y;
            // E.g. with previousY 0, the first spawn happens once y reaches 10, the next 10 units
            // above that.
            if (isGenerate && nowY - previousY >= 10)
            {
                previousY = nowY;
                GenerateItem();
            }
        }
    }
}
