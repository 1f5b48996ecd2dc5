/*
 * Keeps Entity objects in two collections at once: an ArrayList in insertion order and a Hashtable
 * keyed by the upper-cased name. This allows lookup by index or by name, ignoring case. Add,
 * Remove and Clear always change both collections together so they stay in step.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Windows;

namespace GALRALIX.XBPM.Design.Wpf
{
    /// <summary>
    /// 实体列表
    /// </summary>
    class EntityList
    {
        /// <summary>
        /// 增加一个元素
        /// </summary>
        /// <param name="param"></param>
        public void Add(Entity param)
        {
            //必须都用大写进行判断
            if (_HashList.ContainsKey(param.Name.ToUpper()))
            {
                // Adding a name that already exists, in any letter case, replaces the old entity.
                // The old one is removed from the ordered list first, so the new one goes to the
                // end: adding a after A and B leaves the order B, a.
                _ArrList.Remove(_HashList[param.Name.ToUpper()]);
                _HashList.Remove(param.Name.ToUpper());
            }
            _HashList.Add(param.Name.ToUpper(), param);
            _ArrList.Add(param);
        }

        /// <summary>
        /// 删除元素
        /// </summary>
        /// <param name="name"></param>
        public void Remove(string name)
        {
            name = name.ToUpper();
            // An absent name yields null here, and removing null from the ArrayList or a missing
            // key from the Hashtable changes nothing.
            Entity param = (Entity)_HashList[name];
            _ArrList.Remove(param);
            _HashList.Remove(name);
        }

        public void Clear()
        {
            _ArrList.Clear();
            _HashList.Clear();
        }

        private ArrayList _ArrList = new ArrayList();
        private Hashtable _HashList = new Hashtable();

        /// <summary>
        /// 数量
        /// </summary>
        public int Count
        {
            get { return _ArrList.Count; }
        }


        /// <summary>
        /// 数组下标访问接口
        /// </summary>
        public Entity this[int index]
        {
            get
            {
                // An index out of range returns null instead of throwing.
                if (index < 0 || index >= _ArrList.Count)
                    return null;
                else
                    return (Entity)_ArrList[index];
            }
        }

        /// <summary>
        /// 名称访问接口
        /// </summary>
        public Entity this[string name]
        {
            get
            {
                name = name.ToUpper();
                if (_HashList[name] == null)
                    return null;
                else
                    return (Entity)_HashList[name];
            }
        }
    }
}
