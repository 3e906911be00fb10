/*
 * Orders PLTreeNodeInfo items by their Name values, using the Name type's own CompareTo, for
 * sorting or other ordered collections.
 */
using System;
using System.Collections.Generic;
using Syvoto.UniLock.Common.Types.TreeNodeInfo;

namespace Syvoto.UniLock.Server.ULServer._2_BusinessLayer.Poller.Objects
{
    public class PollerObjectComparer : IComparer<PLTreeNodeInfo>
    {
        #region IComparer<PLTreeNodeInfo> Member

        public int Compare(PLTreeNodeInfo X, PLTreeNodeInfo Y)
        {
            return X.Name.CompareTo(Y.Name);
        }

        #endregion
    }
}
