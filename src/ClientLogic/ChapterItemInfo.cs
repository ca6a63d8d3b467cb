/*
 * Holds the plain pair of chapter numbers that ChapterContent builds for each listed chapter and
 * hands to ChapterItem.
 */
using UnityEngine;
namespace ClientLogic
{
    public class ChapterItemInfo
    {
        public int MainChapter;
        public int SubChapter;
    }
}
