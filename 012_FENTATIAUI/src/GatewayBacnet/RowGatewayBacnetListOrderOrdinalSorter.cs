/*
 * Orders GatewayBacnetRowViewModel items ascending by ModuleNetworkOrder for any API that takes a
 * non-generic IComparer.
 */
using DevExpress.Mvvm;
using DevExpress.Xpf.Grid;
using System;
using System.Collections;
using System.Collections.Generic;

namespace FENTATIA.UI.GatewayBacnet
{
    public class RowGatewayBacnetListOrderOrdinalSorter : IComparer
    {

        #region IComparer Members
        public int Compare(object x, object y)
        {
            GatewayBacnetRowViewModel x1 = x as GatewayBacnetRowViewModel;
            GatewayBacnetRowViewModel y1 = y as GatewayBacnetRowViewModel;

            // Rows with the same ModuleNetworkOrder compare as 0, so their relative order depends
            // on the sorting algorithm.
            return x1.ModuleNetworkOrder.CompareTo(y1.ModuleNetworkOrder);
        }
        #endregion
    }
}
