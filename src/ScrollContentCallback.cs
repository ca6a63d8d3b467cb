/*
 * Scroll cell helper: ScrollCellContent sets the label, and ScrollCellIndex records the index,
 * raises OnScrollCellIndex and renames the object.
 */
using UnityEngine;
using UnityEngine.UI;
using System;

public class ScrollContentCallback : MonoBehaviour
{
    public Image image;
    public Text text;

    public int myIndex { get; set; }

    private void ScrollCellContent(string console)
    {
        text.text = console;
    }
    private void ScrollCellIndex(int idx)
    {
        myIndex = idx;
        if (OnScrollCellIndex != null)
        {
            OnScrollCellIndex(this.gameObject, idx);
        }
        // This runs after the event, so handlers still see the old name; index 5 gives the name
        // "5".
        gameObject.name = myIndex.ToString();
    }

    public event System.Action<GameObject, int> OnScrollCellIndex;
}
