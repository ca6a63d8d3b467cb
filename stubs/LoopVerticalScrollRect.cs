// Stand-in for the third-party LoopScrollRect list (older API), written from what the game
// calls: it has no viewport, so every cell exists, made from the cell prefab under its object.
using System.Linq;

namespace UnityEngine.UI
{
    public class LoopVerticalScrollRect : MonoBehaviour
    {
        public string prefabName;
        public int totalCount;
        public object[] objectsToFill;

        /// <summary>Makes totalCount cells and sends each ScrollCellIndex (and ScrollCellContent when set).</summary>
        public void RefillCells(int offset = 0)
        {
            GameObject prefab = Resources.Load<GameObject>(prefabName);
            for (int i = transform.childCount - 1; i >= totalCount; i--)
            {
                GameObject extra = transform.GetChild(i).gameObject;
                extra.transform.SetParent(null);
                Destroy(extra);
            }
            while (transform.childCount < totalCount)
            {
                GameObject cell = (GameObject)Instantiate(prefab);
                cell.transform.SetParent(transform);
            }
            RefreshCells();
        }

        public void RefreshCells()
        {
            foreach (Transform cell in transform.children.ToList())
            {
                int index = transform.children.IndexOf(cell);
                cell.gameObject.SendMessage("ScrollCellIndex", index);
                if (objectsToFill != null && index < objectsToFill.Length)
                {
                    cell.gameObject.SendMessage("ScrollCellContent", objectsToFill[index]);
                }
            }
        }
    }
}
