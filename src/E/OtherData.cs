/*
 * Holds the option strings of a drop-down list and the chosen option, and Clear resets both to
 * empty.
 */
using System.Collections.Generic;
using UnityEngine;
using E;

namespace E
{
    /// <summary>
    /// 界面管理器
    /// </summary>
    [System.Serializable]
    public class OtherData : DataBase
    {
        #region 界面变量
        /// <summary>
        /// 下拉列表选项数集合
        /// </summary>
        public List<string> popListItemContens;
        /// <summary>
        /// 当前选中的下拉列表选项
        /// </summary>
        public string choicedPopListContent;
        #endregion

       #region 界面方法
        //清空数据
        public override void Clear()
        {
            // Throws NullReferenceException if the list was never assigned.
            popListItemContens.Clear();
            choicedPopListContent = string.Empty;
        }
        #endregion
    }

}
