using System;
using System.Collections.Generic;
using UnityEngine;
using ClientLogic;

namespace Common
{
    public class RoomD
    {
        public static RoomD Instance = new RoomD();

        public RoomTemplate GetRoomTemplate(int mainChapter, int subChapter, RoomType roomType)
        {
            throw new System.NotImplementedException();
        }

        public RoomTemplate GetRoomTemplate(int mapId)
        {
            throw new System.NotImplementedException();
        }

        public List<int> GetAllMainChapters()
        {
            throw new System.NotImplementedException();
        }

        public List<int> GetAllSubChapters(int mainChapter)
        {
            throw new System.NotImplementedException();
        }

        public void CalCNextChapter(ref int mainChapter, ref int subChapter)
        {
            throw new System.NotImplementedException();
        }
    }
}
