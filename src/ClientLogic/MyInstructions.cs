/*
 * Looks up the row of instruction.csv whose Key column equals the key and shows its Title and
 * Content. When no row matches, both texts are set empty rather than left with the previous key's
 * text.
 */
using Common;
using UnityEngine.UI;

namespace ClientLogic
{
    /// <summary>
    /// Shows the instruction text of a key from instruction.csv.
    /// </summary>
    public class MyInstructions : BaseGui
    {
        public static readonly string GuiName = "MyInstructions";

        public Text myTitleText;
        public Text myContentText;
        public Button myReturnBtn;

        private void Awake()
        {
            myReturnBtn.onClick.AddListener(Close);
        }

        public void SetMyInstructions(string key)
        {
            CsvRow row = CsvReader.Read("instruction").Find(r => r.Str("Key") == key);
            myTitleText.text = row == null ? string.Empty : row.Str("Title");
            myContentText.text = row == null ? string.Empty : row.Str("Content");
        }
    }
}
