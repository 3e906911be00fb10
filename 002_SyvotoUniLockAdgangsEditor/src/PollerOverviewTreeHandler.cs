/*
 * Builds and maintains a WinForms tree of poller objects. Locality connection nodes sit at the
 * root, locality nodes sit under them (or at the root when no connection node applies), and
 * control point nodes sit under each locality; nodes built here store their object's OID in Tag as
 * a long. CreateTree reloads the node info collection from UTPollerClient.State, applies
 * FilterList and rebuilds everything, while AddOrUpdateNode, OnObjectDeleted and UpdateNodeStatus
 * patch single nodes afterwards. Lookups go through the injected tree search by OID, and images
 * come from the image list by element kind and online status.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using System.Windows.Forms.VisualStyles;
using Syvoto.General.Management;
using Syvoto.SharedLibrary.Tracing;
using Syvoto.SharedLibrary.Win32.API;
using Syvoto.SharedLibrary.TypeExtensions;
using Syvoto.UniLock.Common.CommonClassLib.Poller.ClientCache;
using Syvoto.UniLock.Common.Types;
using Syvoto.UniLock.Common.Types.DataContracts.Enums;
using Syvoto.UniLock.Common.Types.PollerClientCommunication;
using Syvoto.UniLock.Common.Types.TreeNodeInfo;
using Syvoto.UniLock.Common.UnilockControls;
using Syvoto.UniLock.Common.UnilockControls.Forms;

namespace Syvoto.UniLock.AdgangsEditor
{
  public class PollerOverviewTreeHandler
  {
    private readonly TreeView m_TreeView;
    /// <summary>
    /// Supplies image indexes from an element kind plus an online status, and can also derive the
    /// element kind from an existing node.
    /// </summary>
    private readonly IPollerTreeImagelist m_ImageListCreator;
    /// <summary>
    /// Resolves an OID to the tree node carrying it; selection, deletion and every update find
    /// nodes through it rather than by position.
    /// </summary>
    private readonly ITreeViewSearch<long, TreeNode, TreeNode> m_TreeSearch;

    /// <summary>
    /// Handles updating the treeview.
    /// </summary>
    /// <param name="imageList">The image list.</param>
    /// <param name="treeView">The tree view.</param>
    /// <param name="treeSearch">The tree search.</param>
    /// <param name="filterList">The filter list.</param>
    public PollerOverviewTreeHandler(IPollerTreeImagelist imageList, TreeView treeView, ITreeViewSearch<long, TreeNode, TreeNode> treeSearch, List<ULNodeStatus> filterList)
    {
      // The filter is only applied when CreateTree loads a fresh collection; single-node updates
      // do not consult it.
      FilterList = filterList;
      m_ImageListCreator = imageList;
      m_TreeView = treeView;
      m_TreeSearch = treeSearch;
    }

    public List<ULNodeStatus> FilterList { get; set; }

    /// <summary>
    /// Creates the tree.
    /// </summary>
    public void CreateTree()
    {
      // Starts as null so the finally block can tell whether loading returned a collection before
      // it touches the filter flag.
      PLTreeNodeInfoCollection nodeInfo = null;
      try
      {
        nodeInfo = CreateTree_exe();
      }
      catch (Exception e)
      {
        // The exception is logged and swallowed, so the tree may be left partly built but the
        // caller keeps running.
        SyvotoTrace.Tracer.TraceError("PollerOverview::CreateTree  Exception  {0}", e.ToString());
      }
      finally
      {
        // Balances the BeginUpdate at the start of CreateTree_exe and runs even when the build
        // failed.
        m_TreeView.EndUpdate();
        // Expands small trees only. For example, 2 connections each with 3 localities of 2 control
        // points give 2 + 2 × (3 + 6) = 20 nodes, which is at most 35, so everything is expanded.
        if (m_TreeView.Nodes.Count == 1 || GetTotalNodes(m_TreeView.Nodes) <= 35)
        {
          m_TreeView.ExpandAll();
        }

        if (nodeInfo != null)
        {
          // The filter stays on the loaded collection only for the duration of the build.
          nodeInfo.UseFilter = false;
        }
      }
    }

    /// <summary>
    /// Created the locality connection node if node is specific type.
    /// </summary>
    /// <param name="treeNodeInfoList"></param>
    /// <param name="connectionOID"></param>
    /// <returns></returns>
    public TreeNode CreateLocalityConnectionNode(ITreeNodeInfoCollection treeNodeInfoList, long connectionOID)
    {
      // Scans every locality connection linearly and takes the first whose OID matches; null when
      // none matches.
      ITreeNodeInfoLocalityConnection localityConnection = (new List<ITreeNodeInfoLocalityConnection>(treeNodeInfoList.LocalityConnections.Values).Where<ITreeNodeInfoLocalityConnection>(lc => lc.OID == connectionOID)).FirstOrDefault();

      // Only modem-polled connections get a node. For any other polling method null is returned,
      // and callers then place the localities directly at the root.
      if (localityConnection != null && localityConnection.PollingMethod == PollingMethod.MODEM)
      {
        return CreateLocalityConnectionNode(localityConnection);
      }
      return null;
    }

    /// <summary>
    /// Adds all localities to the tree.
    /// </summary>
    /// <param name="treeNodeInfoList">The tree node information list.</param>
    public void AddAllLocalitiesToTree(ITreeNodeInfoCollection treeNodeInfoList)
    {
      // Continuous localities go to the root first, then the time-polled, modem and IP-modem
      // groups each get their connection node.
      AddContinousPolledLocalities(treeNodeInfoList);

      AddTimePolledLocalities(treeNodeInfoList);

      AddModemLocalities(treeNodeInfoList);

      AddCV17Localities(treeNodeInfoList);

      // AddLocalities already sorts after each group; this final sort covers the whole tree once
      // more.
      SortTreeOverview();
    }

    /// <summary>
    /// Add or update a node in the tree.
    /// </summary>
    /// <param name="oid"></param>
    /// <param name="updatedObjectCached"></param>
    /// <param name="treeNodeList"></param>
    public void AddOrUpdateNode(long oid, ITreeNodeInfo updatedObjectCached, ITreeNodeInfoCollection treeNodeList)
    {
      try
      {
        // Suspends drawing on the tree view itself, whereas SortTreeOverview suspends its parent
        // control.
        Win32Window.SuspendDrawing(m_TreeView);
        TreeNode node = m_TreeSearch.GetNode(oid);
        var objecttype = UniLockOID.GetTypeFromOID(oid);

        // Reads the info from the collection passed in, so the node reflects whatever state that
        // collection holds.
        var nodeInfo = treeNodeList.GetTreeNodeInfo(oid);
        if (nodeInfo != null)
        {
          // The info is cast to the concrete control point type; any other implementation becomes
          // null and nothing is changed.
          if (objecttype == UniLockObjectType.UL_CP)
          {
            CreateAndAttachOrUpdateControlPointNode(nodeInfo as PLTreeNodeInfoControlpoint, node);
          }
          else if (objecttype == UniLockObjectType.UL_LC)
          {
            var controlpoints = new List<ITreeNodeInfoControlpoint>(treeNodeList.ControlpointsForLocality(nodeInfo.OID));

            // The existing node, if found, is passed so it is moved and refreshed rather than
            // duplicated; GetParentNode may create the connection node on the way.
            AddOrUpdateLocalityToTree(nodeInfo as ITreeNodeInfoLocality, controlpoints, GetParentNode(nodeInfo), node);

            SortTreeOverview();
          }
        }
      }
      finally
      {
        // There is no catch here, so an exception still resumes drawing and expands, then
        // propagates to the caller.
        Win32Window.ResumeDrawing(m_TreeView);
        if (m_TreeView.Nodes.Count == 1 || GetTotalNodes(m_TreeView.Nodes) <= 35)
        {
          m_TreeView.ExpandAll();
        }
      }
    }

    /// <summary>
    /// Sorts the tree overview.
    /// </summary>
    public void SortTreeOverview()
    {
      // Remembers the selected OID because sorting can change which node is selected.
      var selectedNodeOid = GetActiveOID();
      try
      {
        SuspendDrawing();
        m_TreeView.Sort();
      }
      finally
      {
        ResumeDrawing();
      }

      // Reselects by OID only when the selection moved; 0 stands for no selection.
      if (GetActiveOID() != selectedNodeOid)
      {
        SelectNode(selectedNodeOid, m_TreeView.Parent);
      }
    }

    /// <summary>
    /// Selects the node.
    /// </summary>
    /// <param name="activeOid">The active oid.</param>
    /// <param name="control">The control (form or parent control) containing the TreeView</param>
    public bool SelectNode(long activeOid, Control control)
    {
      var changed = false;
      if (m_TreeView != null)
      {
        Win32Window.SuspendDrawing(control);

        m_TreeView.SelectedNode = m_TreeSearch.GetNode(activeOid);
        // Reports true when a node with that OID exists and became selected, false when the lookup
        // found nothing.
        changed = (m_TreeView.SelectedNode != null);

        Win32Window.ResumeDrawing(control);
      }
      return changed;
    }

    /// <summary>
    /// Deletes a node from the tree.
    /// </summary>
    /// <param name="oid"></param>
    public void OnObjectDeleted(long oid)
    {
      TreeNode node = m_TreeSearch.GetNode(oid);
      if (node != null)
      {
        // Set only when the deleted node is the last child of a locality connection.
        bool deleteParentConnectionCount = false;
        if (node.Parent != null)
        {
          // Parent Tag must be a long OID, otherwise this cast throws.
          long nodeOid = (long)node.Parent.Tag;
          PLPollerObject currentNode;
          UTPollerClient.State.LoadPollerObjectData(nodeOid, out currentNode, true);
          if (UniLockOID.GetTypeFromOID(nodeOid) == UniLockObjectType.UL_LCC)
          {
            // If the connection would be left empty, the whole connection node is removed, taking
            // the child with it, so no empty connection remains in the tree.
            deleteParentConnectionCount = (node.Parent.Nodes.Count == 1);
          }
        }
        if (deleteParentConnectionCount)
        {
          node.Parent.Remove();
        }
        else
        {
          node.Remove();
        }
      }
    }


    public void UpdateNodeStatus(long oid, ULNodeStatus status, TreeNode node = null)
    {
      // Routes the change through SafeInvoker.Call with the tree view as the control; the
      // reassigned node is not returned to the caller.
      SafeInvoker.Call(new Action(() =>
      {
        node = UpdateNodeStatus_exe(oid, status, node);
      }), m_TreeView, null);
    }

    /// <summary>
    /// Return the parent node
    /// </summary>
    /// <param name="oid">oid</param>
    /// <returns></returns>
    public TreeNode GetParentNode(long oid)
    {
      TreeNode parentNode = null;
      TreeNode node = m_TreeSearch.GetNode(oid);
      // Null when the OID has no node or when the node is a root.
      if (node != null)
        parentNode = node.Parent;
      return parentNode;
    }

    private void AddCV17Localities(ITreeNodeInfoCollection treeNodeInfoList)
    {
      var localities = treeNodeInfoList.IpModemLocalityConnections;
      foreach (var connection in localities)
      {
        if (connection.Value.Count > 0)
        {
          // The first locality's ConnectionOID is used for the whole group, and empty groups are
          // skipped, which keeps the index safe.
          var connectionOID = connection.Value[0].ConnectionOID;

          TreeNode parentNode = CreateAndAddConnection(treeNodeInfoList, connectionOID);

          // A null connection node makes these localities root nodes.
          AddLocalities(treeNodeInfoList, connection.Value, parentNode);
        }
      }
    }

    private void AddModemLocalities(ITreeNodeInfoCollection treeNodeInfoList)
    {
      var localities = treeNodeInfoList.ModemLocalityConnections;
      foreach (var connection in localities)
      {
        if (connection.Value.Count > 0)
        {
          var connectionOID = connection.Value[0].ConnectionOID;

          TreeNode parentNode = CreateAndAddConnection(treeNodeInfoList, connectionOID);

          AddLocalities(treeNodeInfoList, connection.Value, parentNode);
        }
      }
    }

    private void AddTimePolledLocalities(ITreeNodeInfoCollection treeNodeInfoList)
    {
      var localities = new List<ITreeNodeInfoLocality>(treeNodeInfoList.TimePolledIPLocalities.Values);
      if (localities.Count > 0)
      {
        //Assuming all TimePolledIPLocalities has a connection
        long connectionOID = localities[0].ConnectionOID;

        // Null for a non-modem connection, in which case the localities are added at the root.
        TreeNode parentNode = CreateAndAddConnection(treeNodeInfoList, connectionOID);

        AddLocalities(treeNodeInfoList, localities, parentNode);
      }
    }

    private TreeNode CreateAndAddConnection(ITreeNodeInfoCollection treeNodeInfoList, long connectionOID)
    {
      TreeNode parentNode = CreateLocalityConnectionNode(treeNodeInfoList, connectionOID);
      if (parentNode != null)
      {
        // Connection nodes are always added at the root level.
        m_TreeView.Nodes.Add(parentNode);
      }
      return parentNode;
    }

    private TreeNode CreateLocalityConnectionNode(ITreeNodeInfoLocalityConnection localityConnection)
    {
      if (localityConnection == null)
        return null;

      var node = new TreeNode(localityConnection.Name);
      // Both image fields are set so the icon does not change when the node is selected.
      node.ImageIndex = node.SelectedImageIndex = GetLocalityConnectionImageIndex(localityConnection);
      node.Tag = localityConnection.OID;
      return node;
    }

    private int GetLocalityConnectionImageIndex(ITreeNodeInfoLocalityConnection localityConnection)
    {
      var onlineStaus = localityConnection.OnlineStatus;
      PollerTreeElement pollerTreeElement = GetLocalityConnectionPollerTreeElement(localityConnection);
      return m_ImageListCreator.GetImageIndex(pollerTreeElement, onlineStaus);
    }

    private PollerTreeElement GetLocalityConnectionPollerTreeElement(ITreeNodeInfoLocalityConnection localityConnection)
    {
      // Any connection that is neither CV17 nor a Hayes modem type gets the generic image.
      PollerTreeElement retval = PollerTreeElement.LocalityConnection_Other;

      if (localityConnection is PLTreeNodeInfoLocalityConnectionCV17)
      {
        retval = PollerTreeElement.LocalityConnection_CV17;
      }
      else if (localityConnection is PLTreeNodeInfoLocalityConnectionHayesModem)
      {
        retval = PollerTreeElement.LocalityConnection_CV17; //No special image for modem
      }

      return retval;
    }

    private TreeNode GetLocalityConnection(long localityConnectionOid)
    {
      return m_TreeSearch.GetNode(localityConnectionOid);
    }

    private void AddLocalities(ITreeNodeInfoCollection treeNodeInfoList, List<ITreeNodeInfoLocality> localityList, TreeNode parentNode)
    {
      foreach (ITreeNodeInfoLocality locality in localityList)
      {
        // Control points are looked up per locality from the same collection the localities came
        // from.
        var controlpoints = new List<ITreeNodeInfoControlpoint>(treeNodeInfoList.ControlpointsForLocality(locality.OID));
        AddOrUpdateLocalityToTree(locality, controlpoints, parentNode);
      }

      SortTreeOverview();
    }

    /// <summary>
    /// Addes the locality to tree.
    /// </summary>
    /// <param name="localityInfo">The locality information.</param>
    /// <param name="controlpoints">The controlpoints.</param>
    private void AddOrUpdateLocalityToTree(ITreeNodeInfoLocality localityInfo, List<ITreeNodeInfoControlpoint> controlpoints, TreeNode parentNode, TreeNode localityNode = null)
    {
      // Stays true when a node was passed in; existing nodes keep their children and their text,
      // and only their Tag, image and parent are refreshed.
      bool nodeExists = true;

      if (localityInfo != null)
      {
        if (localityNode == null)
        {
          localityNode = new TreeNode(localityInfo.Name);
          nodeExists = false;
        }
        localityNode.Tag = localityInfo.OID;
        localityNode.ImageIndex = localityNode.SelectedImageIndex = m_ImageListCreator.GetImageIndex(PollerTreeElement.Locality, localityInfo.OnlineStatus);


        TreeNode originalParentNode = null;
        // Captured before any move so an emptied old parent can be removed at the end.
        if (localityNode.Parent != null)
        {
          originalParentNode = localityNode.Parent;
        }

        //Has parentNode been changed        
        if (parentNode != localityNode.Parent || !nodeExists)
        {
          if (parentNode != null)
          {
            // Remove detaches the node from its current parent and does nothing for a freshly
            // created node.
            localityNode.Remove();
            parentNode.Nodes.Add(localityNode);
          }
          else
          {
            localityNode.Remove();

            m_TreeView.Nodes.Add(localityNode);
          }
        }

        //only re create child nodes if the node has been just been added
        if (!nodeExists)
        {
          // Control point children are built only for new localities; existing ones get their
          // control points updated through the control point path of AddOrUpdateNode.
          localityNode.Nodes.Clear();

          localityNode.Nodes.AddRange(CreateNodesetForControlPoints(controlpoints));
        }

        //if parent node had one child, it means that after update, the parent was cleared
        //by the code above and the node has to be removed
        if (originalParentNode != null && originalParentNode.Nodes.Count < 1)
        {
          originalParentNode.Remove();
        }
      }
    }


    /// <summary>
    /// Creates a list of nodes used by a locality, where each node represents a control point
    /// </summary>
    /// <param name="controlpoints">The controlpoints.</param>
    /// <returns></returns>
    private TreeNode[] CreateNodesetForControlPoints(List<ITreeNodeInfoControlpoint> controlpoints)
    {
      //prestap the controlpoints, so they appear in order in the tree
      controlpoints = controlpoints.OrderBy(n => n.Name).ToList();
      // An empty list gives an empty array, so AddRange adds nothing.
      TreeNode[] nodes = new TreeNode[controlpoints.Count];
      for (int i = 0; i < controlpoints.Count; i++)
      {
        // Passing no node makes each call create a new node, and its Tag and image are then set
        // through UpdateNodeStatus.
        nodes[i] = CreateOrUpdateControlPointNode(controlpoints[i].OID, controlpoints[i].Name, controlpoints[i].OnlineStatus);
      }
      return nodes;
    }

    /// <summary>
    /// Gets the active node OD.
    /// </summary>
    /// <returns></returns>
    private long GetActiveOID()
    {
      if (m_TreeView != null)
      {
        TreeNode selectedNode = m_TreeView.SelectedNode;
        // Returns 0 when nothing is selected; the Tag must be a long or this cast throws.
        return selectedNode != null ? (long)selectedNode.Tag : 0;
      }
      return 0;
    }

    private TreeNode CreateOrUpdateControlPointNode(long oid, string controlpointName, ULNodeStatus onlineStatus, TreeNode node = null)
    {
      if (node == null)
      {
        node = new TreeNode(controlpointName);
      }

      // The node's image and Tag are filled in here, not in the constructor above.
      UpdateNodeStatus(oid, onlineStatus, node);
      return node;
    }

    private TreeNode UpdateNodeStatus_exe(long oid, ULNodeStatus status, TreeNode node)
    {
      if (m_TreeView != null)
      {
        if (node == null)
        {
          // Without a node supplied, the node is found by OID; if none exists, null is returned
          // untouched.
          node = m_TreeSearch.GetNode(oid);
        }


        if (node != null)
        {
          // The element kind is derived from the node itself, so the same status can map to
          // different images for localities and control points.
          var pollerElement = m_ImageListCreator.GetPollerTreeElement(node);
          int image = m_ImageListCreator.GetImageIndex(pollerElement, status);

          // Skips the assignment when the image is unchanged.
          if (node.ImageIndex != image)
          {
            node.ImageIndex = node.SelectedImageIndex = image;
          }
          // Always rewritten, which is how newly created control point nodes receive their OID.
          node.Tag = oid;
        }
      }
      return node;
    }

    private TreeNode CreateAndAttachOrUpdateControlPointNode(PLTreeNodeInfoControlpoint controlpointInfo, TreeNode cpNode = null)
    {
      var sortTree = false;

      // Non control point info arrives here as null and produces no node.
      if (controlpointInfo == null)
        return null;

      cpNode = CreateOrUpdateControlPointNode(controlpointInfo.OID, controlpointInfo.Name, controlpointInfo.OnlineStatus, cpNode);

      if (cpNode != null)
      {
        // Attaching is only attempted when the control point's locality OID decodes to a locality
        // type.
        var objectType = UniLockOID.GetTypeFromOID(controlpointInfo.LocalityOID);
        if (objectType == UniLockObjectType.UL_LC)
        {
          // If the locality has no node yet, the control point node is returned without being
          // attached to the tree.
          var locNode = m_TreeSearch.GetNode(controlpointInfo.LocalityOID);
          //this will sort the CP's that changed parent, which happens when changing localities                
          if (locNode != null && cpNode.Parent != locNode)
          {
            if (cpNode.Parent != locNode)
            {
              cpNode.Remove();
            }
            // Moves the control point under its current locality, which handles a control point
            // that changed locality.
            locNode.Nodes.Add(cpNode);
            sortTree = true;
          }
        }

        if (sortTree)
        {
          // The tree is sorted only when a node was moved, so plain status updates leave the order
          // alone.
          SortTreeOverview();
        }
      }
      return cpNode;
    }

    /// <summary>
    /// Gets the parent node.
    /// </summary>
    /// <param name="nodeInfo">The node information.</param>
    /// <returns></returns>
    private TreeNode GetParentNode(ITreeNodeInfo nodeInfo)
    {
      TreeNode parentNode = null;
      // Only localities have a parent here; every other type returns null and is placed at the
      // root.
      if (nodeInfo.ObjectType == UniLockObjectType.UL_LC)
      {
        long parentNodeOID = 0;
        var loc = nodeInfo as PLTreeNodeInfoLocality;
        if (loc != null)
        {
          parentNodeOID = loc.ConnectionOID;
        }

        // A ConnectionOID of 0 or less, or an info that is not a PLTreeNodeInfoLocality, means no
        // parent.
        if (parentNodeOID > 0)
        {
          parentNode = GetLocalityConnection(parentNodeOID);
          if (parentNode == null)
          {
            // Creates the missing connection node, which still yields null for non-modem
            // connections.
            parentNode = CreateParentNode(parentNodeOID);
          }
        }
      }
      return parentNode;
    }

    private TreeNode CreateParentNode(long connectionOID)
    {
      PLTreeNodeInfoCollection nodeInfo;
      // Reloads a fresh collection from the poller client state instead of using the collection
      // passed to AddOrUpdateNode.
      UTPollerClient.State.LoadTreeNodeInfoList(out nodeInfo);
      return CreateAndAddConnection(nodeInfo, connectionOID);
    }

    private int GetTotalNodes(TreeNodeCollection nodes)
    {
      // Counts recursively: the nodes at this level plus all descendants of each node.
      return nodes.Count + nodes.Cast<TreeNode>().Sum(node => GetTotalNodes(node.Nodes));
    }

    /// <summary>
    /// Creates the tree.
    /// </summary>
    /// <returns></returns>
    private PLTreeNodeInfoCollection CreateTree_exe()
    {
      // Paired with the EndUpdate in CreateTree's finally block, which runs even if this method
      // throws.
      m_TreeView.BeginUpdate();
      ClearTheTree();

      PLTreeNodeInfoCollection treeNodeInfoList;
      UTPollerClient.State.LoadTreeNodeInfoList(out treeNodeInfoList);
      //update the filter
      treeNodeInfoList.AddFilter(FilterList);
      AddAllLocalitiesToTree(treeNodeInfoList);
      // This repeats the sort already done by AddAllLocalitiesToTree.
      SortTreeOverview();
      return treeNodeInfoList;
    }

    /// <summary>
    /// Clears all nodes from the tree.
    /// </summary>
    private void ClearTheTree()
    {
      m_TreeView.Nodes.Clear();
    }

    /// <summary>
    /// Adds the continous polled localities to the tree.
    /// </summary>
    /// <param name="treeNodeInfoList">The tree node information list.</param>
    private void AddContinousPolledLocalities(ITreeNodeInfoCollection treeNodeInfoList)
    {
      var localities = new List<ITreeNodeInfoLocality>(treeNodeInfoList.ContinuousPolledLocalities.Values);
      if (localities.Count > 0)
      {
        // A null parent places every continuously polled locality at the root.
        AddLocalities(treeNodeInfoList, localities, null);
      }
    }

    /// <summary>
    /// Suspends the drawing.
    /// </summary>
    private void SuspendDrawing()
    {
      // Drawing is suspended on the parent control, and both suspend and resume are skipped when
      // the tree view has no parent.
      if (m_TreeView.Parent != null)
      {
        Win32Window.SuspendDrawing(m_TreeView.Parent);
      }
    }

    /// <summary>
    /// Resumes the drawing.
    /// </summary>
    private void ResumeDrawing()
    {
      if (m_TreeView.Parent != null)
      {
        Win32Window.ResumeDrawing(m_TreeView.Parent);
      }
    }
  }
}
