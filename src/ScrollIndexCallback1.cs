/*
 * Scroll cell that stores its index, raises OnScrollCellIndex and renames itself to that index. It
 * also provides a helper that maps a 0 to 1 progress value onto a hue.
 */
using UnityEngine;
using UnityEngine.UI;

public class ScrollIndexCallback1 : MonoBehaviour
{
    public Image image;
    public Text text;

    public int myIndex { get; set; }

    private void ScrollCellIndex(int idx)
    {
        myIndex = idx;
        if (OnScrollCellIndex != null)
        {
            OnScrollCellIndex(this.gameObject, idx);
        }
        gameObject.name = myIndex.ToString();
    }

    public event System.Action<GameObject, int> OnScrollCellIndex;

    public static Color Rainbow(float progress)
    {
        progress = Mathf.Clamp01(progress);
        float r = 0.0f;
        float g = 0.0f;
        float b = 0.0f;
        // Splits the hue wheel into six segments. For example, 0.25 gives i 1 and f 0.5, so the
        // colour is (0.5, 1, 0); 1.0 gives i 6, which wraps to case 0 and returns red.
        int i = (int)(progress * 6);
        float f = progress * 6 - i;
        float q = 1 - f;

        switch (i % 6)
        {
            case 0:
                r = 1; g = f; b = 0;
                break;
            case 1:
                r = q; g = 1; b = 0;
                break;
            case 2:
                r = 0; g = 1; b = f;
                break;
            case 3:
                r = 0; g = q; b = 1;
                break;
            case 4:
                r = f; g = 0; b = 1;
                break;
            case 5:
                r = 1; g = 0; b = q;
                break;
        }
        return new Color(r, g, b);

    }

}
