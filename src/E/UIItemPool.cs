/*
 * List-backed pool of UI items reused by index. GetItem reactivates an existing item or creates a
 * new one, and SetActive switches every item at once. Calling SetActive(false) and then GetItem
 * for indices 0 to n-1 leaves exactly n items shown.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using System.Linq;

namespace E
{
    /// <summary>
    /// 其他列表项基类
    /// </summary>
    public class UIItemPool<T> where T : BaseUICtrlItem, new()
    {
        private List<T> _itemList = new List<T>();

        /// <summary>
        /// 物品列表
        /// </summary>
        public List<T> ItemList
        {
            get
            {
                return _itemList;
            }
        }
        public int Count
        {
            get
            {
                return _itemList.Count;
            }
        }

        /// <summary>
        /// 清空列表
        /// </summary>
        public void Clear()
        {
            _itemList.Clear();
        }
        /// <summary>
        /// 获取子物品
        /// </summary>
        /// <param name="index"></param>
        /// <returns></returns>
        public T GetItem(int index)
        {
            // When index is past the end, the new item is appended at position Count, not at
            // index; with 2 items, GetItem(5) adds the third item.
            if (index < _itemList.Count)
            {
                T item = _itemList[index];
                item.UITrans.gameObject.SetActive(true);
                return _itemList[index];
            }
            else
            {
                // This overload calls no Init, so the new item's UITrans is whatever T's
                // constructor leaves.
                T item = new T();
                _itemList.Add(item);
                return item;
            }
        }

        /// <summary>
        /// 判断激活状态
        /// </summary>
        /// <param name="index"></param>
        /// <returns></returns>
        public bool GetItemActiveSelf(int index)
        {
            // Throws ArgumentOutOfRangeException for an index at or past Count.
            if (_itemList[index].UITrans.gameObject.activeSelf)
            {
                return true;
            }
            return false;

        }



        public T GetItem(int index, Transform parent, Vector3 pos)
        {
            if (index < _itemList.Count)
            {
                T item = _itemList[index];
                item.UITrans.gameObject.SetActive(true);
                // A reused item is moved to pos but keeps its current parent.
                item.UITrans.localPosition = pos;
                return item;
            }
            else
            {
                T item = new T();
                // Only newly created items are attached to parent, through Init.
                item.Init(parent, pos);
                _itemList.Add(item);
                return item;
            }
        }

        /// <summary>
        /// 移除一个Item实例
        /// </summary>
        /// <param name="item"></param>
        public void Remove(T item)
        {
            // Removes only the first matching entry and does not deactivate or destroy the item's
            // GameObject.
            _itemList.Remove(item);

        }

        /// <summary>
        /// 添加一个Item实例
        /// </summary>
        /// <param name="item"></param>
        public void Add(T item)
        {
            _itemList.Add(item);
        }

        /// <summary>
        /// 插入一个Item实例
        /// </summary>
        /// <param name="item"></param>
        public void Insert(int index, T item)
        {
            _itemList.Insert(index, item);
        }

        public void SetActive(bool isActive)
        {
            for (int i = 0; i < _itemList.Count; ++i)
            {
                _itemList[i].UITrans.gameObject.SetActive(isActive);
            }
        }

        public void Update()
        {
            for (int i = 0; i < _itemList.Count; ++i)
            {
                // Forwards the per-frame update to every pooled item, whether active or not.
                _itemList[i].Update();
            }
        }
    }


}
