/*
 * Holds a name and a list of run-instance result strings. The name can be changed after
 * construction, but the list reference is fixed.
 */
using System.Collections.Generic;

namespace GALRALIX.XBPM.Design.Wpf
{
    /// <summary>
    /// 实体类
    /// </summary>
    class Entity
    {

        /// <summary>
        /// 实体初始化
        /// </summary>
        public Entity(string name)
        {
            _name = name;
        }

        private string _name = "";
        private List<string> _instanceResults = new List<string>();

        /// <summary>
        /// 实体的名称
        /// </summary>
        public string Name
        {
            get { return _name; }
            set {_name = value;}
        }

        /// <summary>
        /// 运行实例的实际结果
        /// </summary>
        public List<string> InstanceResults
        {
            // There is no setter, so callers change results by adding to the returned list
            // directly.
            get { return _instanceResults; }
         }
    }
}
