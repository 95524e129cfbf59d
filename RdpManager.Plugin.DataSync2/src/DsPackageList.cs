using System;
using System.Collections.Generic;

namespace RdpManager.Plugin.DataSync2
{
    public class DsPackageList : List<DsPackage>
    {
        #region Methods

        /// <summary>
        /// Returns a new list of the packages of the given type, sorted by create time.
        /// </summary>
        /// <param name="type">Specified type of objects</param>
        public DsPackageList GetSortedByType(DataTypes type)
        {
            // The result is a new list, so the order of this list is not changed.
            var res = new DsPackageList();

            foreach (var dsPackage in this)
            {
                if(dsPackage.DataType.Equals(type))
                    res.Add(dsPackage);
            }

            // List.Sort is not stable, so packages with equal Created times may come back in any
            // order.
            res.Sort(
                (x, y) =>
                    {
                        return DateTime.Compare(
                            x.Created,
                            y.Created);
                    });

            return res;
        }

        #endregion
    }
}
