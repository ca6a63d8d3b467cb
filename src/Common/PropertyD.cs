using System;
using System.Collections.Generic;
using UnityEngine;
using ClientLogic;

namespace Common
{
    public class PropertyD
    {
        public static PropertyD Instance = new PropertyD();

        public PropertyTemplate GetPropertyTemplate(int id)
        {
            throw new System.NotImplementedException();
        }

        public T GetPropertyTemplate<T>(int id) where T : PropertyTemplate
        {
            throw new System.NotImplementedException();
        }

        public bool IsEquip(int id)
        {
            throw new System.NotImplementedException();
        }

        public T CreatePropertyEntity<T>(int classId) where T : class
        {
            throw new System.NotImplementedException();
        }

        public List<int> GetShopEquipByChapter(int mainChapter)
        {
            throw new System.NotImplementedException();
        }

        public EquipTypeTemplate GetEquipTypeTemplate(int etype)
        {
            throw new System.NotImplementedException();
        }
    }
}
