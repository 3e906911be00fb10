/*
 * Draws a top-to-bottom status diagram of the UniLock system: an access editor node linked to a
 * poller service node, which is linked to a SQL Server node, with two database file nodes and
 * their own links below and a small hardware polling item. The constructor fills two image lists
 * and then builds the items in a fixed order: the automatically placed default items first, then
 * the hand-placed custom items, then shared size, padding, direction and click wiring for four of
 * the default items. Callers read and write each item's state through SystemInfoItemStatus
 * properties, which translate to and from the items' ULNodeStatus. Clicks on the hooked items come
 * back out as SystemClicked, carrying the UniLockSystemItem stored in the clicked item's Tag.
 */
using System;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Syvoto.UniLock.Common.Types;
using Syvoto.UniLock.Common.Types.DataContracts.SystemStatus;
using Syvoto.UniLock.Common.Types.DataContracts.Enums;
using Syvoto.UniLock.Common.UnilockControls.AppBlocks;
using Syvoto.UniLock.Common.UnilockControls.Properties;

namespace Syvoto.UniLock.Common.UnilockControls
{
  /// <summary>
  /// Control for showing UniLock system status
  /// </summary>
  public class UniLockSystemStatus : ApplicationSetupControl
  {
    /// <summary>
    /// Node items (this one through m_LogDBFileExisting) and the connector items below are each
    /// created once, by AddDefaultItems or AddCustomItems, and are not replaced afterwards. Each
    /// one has its Tag set to a UniLockSystemItem, and OnSystemItemClicked relies on that.
    /// </summary>
    private ApplicationSetupControlItem m_AccessEditorStatus;

    private ApplicationSetupControlItem m_PollerServiceStatus;

    private ApplicationSetupControlItem m_HWPollingStatus;

    private ApplicationSetupControlItem m_DBServerStatus;

    private ApplicationSetupControlItem m_DataDBFileExisting;

    private ApplicationSetupControlItem m_LogDBFileExisting;

    /// <summary>
    /// Connector items carry a status indicator between two nodes. The two created in
    /// AddDefaultItems get their size and direction from ApplyDefaults, while the two created in
    /// AddCustomItems set them inline.
    /// </summary>
    private ApplicationSetupConnectionControlItem m_EditorToPollerConnection;

    private ApplicationSetupConnectionControlItem m_PollerToDBServerConnection;

    private ApplicationSetupConnectionControlItem m_DataDBAttachment;

    private ApplicationSetupConnectionControlItem m_LogDBAttachment;

    /// <summary>
    /// Small images used by the polling and database file items.
    /// </summary>
    private ImageList m_smallImageList;

    #region Constants
    /// <summary>
    /// Width and height that ApplyDefaults gives the access editor and SQL Server nodes. The
    /// default connectors keep the 200 width but get a height of 30, and the poller service node is
    /// sized 200 x 108 on its own.
    /// </summary>
    const int DEFAULT_CONTROLWIDTH = 200;
    const int DEFAULT_CONTROLHEIGHT = 70;
    const int DEFAULT_PADDING = 15;
    /// <summary>
    /// Text indent for the default nodes, leaving room beside their 32 x 32 images; the custom
    /// items, which use 16 x 16 images, use an indent of 16 instead.
    /// </summary>
    const int DEFAULT_TEXT_INDENTATION = 42;

    /// <summary>
    /// Gap and width for the two file nodes placed side by side: the first starts at x = 10 and the
    /// second at 10 + 95 + 10 = 115.
    /// </summary>
    const int DEFAULT_MULTIITEM_SPACE = 10;
    const int DEFAULT_MULTIITEM_WIDTH = 95;
    #endregion


    #region View Events

    /// <summary>
    /// Raised when a system item is clicked.
    /// </summary>
    public event System.Action<UniLockSystemItem> SystemClicked;
    #endregion


    #region Constructors

    /// <summary>
    /// Initializes a new instance of the <see cref="UniLockSystemStatus"/> class.
    /// </summary>
    public UniLockSystemStatus()
    {
      // Vertical, matching the links that are later set to point south, so the diagram reads from
      // top to bottom.
      ControlDirection =                    ControlItemDirection.Vertical;

      // Small 16 x 16 list for the custom items. The order of the adds gives index 0 to the poller
      // image used by the hardware polling item and index 1 to the database file image used by
      // both file nodes.
      m_smallImageList =                    new ImageList();
      m_smallImageList.ColorDepth =         ColorDepth.Depth32Bit;
      m_smallImageList.ImageSize =          new Size(16, 16);
      m_smallImageList.Images.Add((UniLockSystemItem.HWPolling).ToString(), Resources.IMG153_POLLER);
      m_smallImageList.Images.Add((UniLockSystemItem.LogLogMaster).ToString(), Resources.IMG153_DATABASE_FILE);
     
      // The control's own list holds the 32 x 32 images. The default items set only ImageIndex,
      // and the order of the adds makes 0 the access editor image, 1 the gears for the poller
      // service and 2 the database image for SQL Server.
      ImageList.ColorDepth =                ColorDepth.Depth32Bit;
      ImageList.ImageSize =                 new Size(32, 32);
      ImageList.Images.Add((UniLockSystemItem.AccessEditor).ToString(), Resources.IMG153_ACCESSEDITOR_32);
      ImageList.Images.Add((UniLockSystemItem.Poller).ToString(), Resources.IMG153_GEARS);
      ImageList.Images.Add((UniLockSystemItem.SQLServer).ToString(), Resources.IMG153_DATABASE_32);
      ImageList.Images.Add((UniLockSystemItem.DataLogMaster).ToString(), Resources.IMG153_DATABASE_FILE_32);

      // Runs only after both image lists are filled, so every item's ImageIndex already has an
      // image behind it when the items are added.
      CreateForUniLock();
    }
      #endregion

    #region Private Methods

    /// <summary>
    /// Create for UniLock
    /// </summary>
    private void CreateForUniLock()
    {
      // Layout is suspended while ten child controls are added and resized, so layout runs once at
      // ResumeLayout instead of after every change.
      SuspendLayout();

      // Add changes based on the defaults
      AddDefaultItems();
      // Must follow AddDefaultItems: it subscribes to m_PollerServiceStatus.Click, and that field
      // stays null until AddDefaultItems has created the item.
      AddCustomItems();

      // Only these four get the 200 x 70 size, padding 15 and the click handler. The poller
      // service node is left out, so it keeps its 108 height and its own padding. The two
      // connectors among the four are then reduced to 30 high inside ApplyDefaults.
      ApplyDefaults(m_AccessEditorStatus, m_EditorToPollerConnection, m_PollerToDBServerConnection, m_DBServerStatus);

      ResumeLayout();
    }

    private void AddCustomItems()
    {
      // With AutomaticLocation turned off, this item and the other custom items carry explicit
      // Locations, unlike the default items; this one sits at (130, 193) and is 80 x 35.
      m_HWPollingStatus =                   new ApplicationSetupControlItem
                                            {
                                              Tag =                         UniLockSystemItem.HWPolling,
                                              ImageIndex =                  0,
                                              AutomaticLocation =           false,
                                              Size =                        new Size(80, 35),
                                              Padding =                     new Padding(DEFAULT_MULTIITEM_SPACE),
                                              Location =                    new Point(130, 193),
                                              Text =                        "Poller",
                                              TextIndentation =             16,
                                              ImageList =                   m_smallImageList
                                            };

      // Placed at x = 10, y = 378 and sized 95 x 70, next to the log file node at x = 115; both
      // nodes use the database file image at index 1 of the small list.
      m_DataDBFileExisting =                new ApplicationSetupControlItem
                                            {
                                              Tag =                         UniLockSystemItem.DataLogMaster,
                                              ImageIndex =                  1,
                                              AutomaticLocation =           false,
                                              Location =                    new Point(DEFAULT_MULTIITEM_SPACE, 378),
                                              Size =                        new Size(DEFAULT_MULTIITEM_WIDTH, DEFAULT_CONTROLHEIGHT),
                                              Padding =                     new Padding(DEFAULT_MULTIITEM_SPACE),
                                              Text =                        "Datafil",
                                              TextIndentation =             16,
                                              ImageList =                   m_smallImageList
                                            };

      m_LogDBFileExisting =                 new ApplicationSetupControlItem
                                            {
                                              Tag =                          UniLockSystemItem.LogLogMaster,
                                              ImageIndex =                  1,
                                              AutomaticLocation =           false,
                                              Location =                    new Point(115, 378),
                                              Size =                        new Size(DEFAULT_MULTIITEM_WIDTH, DEFAULT_CONTROLHEIGHT),
                                              Padding =                     new Padding(DEFAULT_MULTIITEM_SPACE),
                                              Text =                        "Logfil",
                                              TextIndentation =             16,
                                              ImageList =                   m_smallImageList
                                            };

      // Takes its X and width from the data file node so the link lines up above it: y 343 plus a
      // height of 30 ends at 373, five pixels above the node at 378.
      m_DataDBAttachment =                  new ApplicationSetupConnectionControlItem
                                            {
                                              Tag =                         UniLockSystemItem.DataLogMasterAttachment,
                                              IndicatorEnabled =            true,
                                              AutomaticLocation =           false,
                                              Location =                    new Point(m_DataDBFileExisting.Location.X, 343),
                                              Direction =                   ConnectionDirection.South,
                                              Size =                        new Size(m_DataDBFileExisting.Width, 30),
                                              Padding =                     2
                                            };

      // Mirrors the data link for the log file node at x = 115.
      m_LogDBAttachment =                   new ApplicationSetupConnectionControlItem
                                            {
                                              Tag =                         UniLockSystemItem.LogLogMasterAttachment,
                                              IndicatorEnabled =            true,
                                              AutomaticLocation =           false,
                                              Location =                    new Point(m_LogDBFileExisting.Location.X, 343),
                                              Direction =                   ConnectionDirection.South,
                                              Size =                        new Size(m_LogDBFileExisting.Width, 30),
                                              Padding =                     2
                                            };

      // The poller service is hooked here rather than in ApplyDefaults. The four custom nodes get
      // the handler, but the two custom links are not hooked to OnSystemItemClicked.
      m_PollerServiceStatus.Click +=        OnSystemItemClicked;
      m_HWPollingStatus.Click +=            OnSystemItemClicked;
      m_DataDBFileExisting.Click +=         OnSystemItemClicked;
      m_LogDBFileExisting.Click +=          OnSystemItemClicked;

      Controls.Add(m_HWPollingStatus);
      Controls.Add(m_DataDBFileExisting);
      Controls.Add(m_LogDBFileExisting);
      Controls.Add(m_DataDBAttachment);
      Controls.Add(m_LogDBAttachment);

      // Moves the small polling item to the top of the z-order so it is drawn over any item it
      // overlaps.
      m_HWPollingStatus.BringToFront();
    }

    /// <summary>
    /// Default items get no Location here, and apart from the poller service no Size; ApplyDefaults
    /// supplies the sizes afterwards.
    /// </summary>
    private void AddDefaultItems()
    {
      // Create & Add the controls
      m_AccessEditorStatus =                new ApplicationSetupControlItem
                                            {
                                              Tag =                         UniLockSystemItem.AccessEditor,
                                              ImageIndex =                  0,
                                              TextIndentation =             DEFAULT_TEXT_INDENTATION,
                                              Text =                        "Adgangseditor",
                                              TextLocationRelativeToImage = true
                                            };

      // Its click handler is hooked up in AddCustomItems, since it is not passed to ApplyDefaults.
      m_PollerServiceStatus =               new ApplicationSetupControlItem
                                            {
                                              Tag =                         UniLockSystemItem.Poller,
                                              ImageIndex =                  1,
                                              TextPlacement =               TextLocation.TopLeft,
                                              TextIndentation =             DEFAULT_TEXT_INDENTATION,
                                              Size =                        new Size(DEFAULT_CONTROLWIDTH, 108),
                                              Padding =                     new Padding(DEFAULT_PADDING),
                                              Text =                        "PollerService",
                                              TextLocationRelativeToImage = true
                                            };

      m_DBServerStatus =                    new ApplicationSetupControlItem
                                            {
                                              Tag =                         UniLockSystemItem.SQLServer,
                                              ImageIndex =                  2,
                                              TextIndentation =             DEFAULT_TEXT_INDENTATION,
                                              Text =                        "SQL Server",
                                              TextLocationRelativeToImage = true
                                            };

      // Starts with status Ok, so EditorToPollerConnection reads Ok until a caller sets it; the
      // other items start with whatever status their type gives them.
      m_EditorToPollerConnection =          new ApplicationSetupConnectionControlItem
                                            {
                                              Tag =                         UniLockSystemItem.AccessEditorAttachment,
                                              Status =                      ULNodeStatus.Ok,
                                              IndicatorEnabled =            true
                                            };

      m_PollerToDBServerConnection =        new ApplicationSetupConnectionControlItem
                                            {
                                              Tag =                         UniLockSystemItem.PollerAttachment,
                                              IndicatorEnabled =            true
                                            };

      // Added in top-to-bottom diagram order: editor, link, poller service, link, SQL Server.
      Controls.Add(m_AccessEditorStatus);
      Controls.Add(m_EditorToPollerConnection);
      Controls.Add(m_PollerServiceStatus);
      Controls.Add(m_PollerToDBServerConnection);
      Controls.Add(m_DBServerStatus);
    }

    /// <summary>
    /// Applies the defaults.
    /// </summary>
    /// <param name="ctrlList">The controls.</param>
    private void ApplyDefaults(params Control[] ctrlList)
    {
      // Apply desired changes
      foreach (Control control in ctrlList)
      {
        // Every passed control gets padding 15, the click handler and a 200 x 70 size. Connectors
        // get the same values here, and the next loop then overrides them. Clicking a default link
        // therefore raises SystemClicked with AccessEditorAttachment or PollerAttachment.
        control.Padding =                   new Padding(DEFAULT_PADDING);
        control.Click +=                    OnSystemItemClicked;
        control.Size =                      new Size(DEFAULT_CONTROLWIDTH, DEFAULT_CONTROLHEIGHT);
      }

      // OfType picks the connectors out of the same array. For the default call, the two links end
      // up 200 x 30 with padding 2 and pointing south, while the two nodes keep 200 x 70.
      foreach (ApplicationSetupConnectionControlItem connectionItem in ctrlList.OfType<ApplicationSetupConnectionControlItem>())
      {
        connectionItem.Padding =            2;
        connectionItem.Size =               new Size(DEFAULT_CONTROLWIDTH, 30);
        connectionItem.Direction =          ConnectionDirection.South;
      }
    }

    /// <summary>
    /// Called when [system item clicked].
    /// </summary>
    /// <param name="sender">The sender.</param>
    /// <param name="e">The <see cref="System.EventArgs"/> instance containing the event data.</param>
    private void OnSystemItemClicked(object sender, EventArgs e)
    {
      // With no subscribers the click is simply dropped.
      if (SystemClicked != null)
      {
        if (sender is Control senderAsControl)
        {
          // Unboxes the Tag. Every hooked item sets a UniLockSystemItem Tag, and a control with a
          // null or differently typed Tag would throw here.
          UniLockSystemItem clickedItem = (UniLockSystemItem)senderAsControl.Tag;

          SystemClicked(clickedItem);
        }
      }
    }


    #endregion

    #region Public Properties

    /// <summary>
    /// Get/set. Current status of the Adgangseditor
    /// </summary>
    public SystemInfoItemStatus AccessEditorStatus
    {
      // Each property below converts through GetStatusForItem and SetStatusForItem. Writing Ok and
      // reading it back gives Ok, while writing NotChecked stores NotConfigured and reads back as
      // NotChecked.
      get
      {
        return GetStatusForItem(m_AccessEditorStatus);
      }

      set
      {
        SetStatusForItem(m_AccessEditorStatus, value);
      }
    }

    /// <summary>
    /// Get/set. Current status of the Connection Editor to poller
    /// </summary>
    public SystemInfoItemStatus EditorToPollerConnection
    {
      get
      {
        return GetStatusForItem(m_EditorToPollerConnection);
      }

      set
      {
        SetStatusForItem(m_EditorToPollerConnection, value);
      }
    }

    /// <summary>
    /// Get/set. Current status of the PollerService
    /// </summary>
    public SystemInfoItemStatus PollerServiceStatus
    {
      get
      {
        return GetStatusForItem(m_PollerServiceStatus);
      }

      set
      {
        SetStatusForItem(m_PollerServiceStatus, value);
      }
    }

    /// <summary>
    /// Get/set. Current status of the Connection Poller to DBServer
    /// </summary>
    public SystemInfoItemStatus PollerToDBServerConnection
    {
      get
      {
        return GetStatusForItem(m_PollerToDBServerConnection);
      }

      set
      {
        SetStatusForItem(m_PollerToDBServerConnection, value);
      }
    }

    /// <summary>
    /// Get/set. Current status of the DBServer
    /// </summary>
    public SystemInfoItemStatus DBServerStatus
    {
      get
      {
        return GetStatusForItem(m_DBServerStatus);
      }

      set
      {
        SetStatusForItem(m_DBServerStatus, value);
      }
    }

    /// <summary>
    /// Get/set. Current status of the Data Database Attachment
    /// </summary>
    public SystemInfoItemStatus DataDBAttachment
    {
      get
      {
        return GetStatusForItem(m_DataDBAttachment);
      }

      set
      {
        SetStatusForItem(m_DataDBAttachment, value);
      }
    }

    /// <summary>
    /// Get/set. Current status of the Log Database Attachment
    /// </summary>
    public SystemInfoItemStatus LogDBAttachment
    {
      get
      {
        return GetStatusForItem(m_LogDBAttachment);
      }

      set
      {
        SetStatusForItem(m_LogDBAttachment, value);
      }
    }

    /// <summary>
    /// Get/set. Current status of the Data Database File
    /// </summary>
    public SystemInfoItemStatus DataDBFileExisting
    {
      // The file nodes and their links are separate items, so whether a file exists and whether it
      // is attached are reported independently.
      get
      {
        return GetStatusForItem(m_DataDBFileExisting);
      }

      set
      {
        SetStatusForItem(m_DataDBFileExisting, value);
      }
    }

    /// <summary>
    /// Get/set. Current status of the Log Database File
    /// </summary>
    public SystemInfoItemStatus LogDBFileExisting
    {
      get
      {
        return GetStatusForItem(m_LogDBFileExisting);
      }

      set
      {
        SetStatusForItem(m_LogDBFileExisting, value);
      }
    }

    /// <summary>
    /// Get/set. Current status of the HW Polling Status
    /// </summary>
    public SystemInfoItemStatus HWPollingStatus
    {
      get
      {
        return GetStatusForItem(m_HWPollingStatus);
      }

      set
      {
        SetStatusForItem(m_HWPollingStatus, value);
      }
    }

    #endregion

    #region Protected Methods

    /// <summary>
    /// Gets the status of the desired node (as visualized by the connection indicator).
    /// </summary>
    /// <param name="controlItem">Item to get the status for.</param>
    /// <returns><see cref="SystemInfoItemStatus"/></returns>
    protected SystemInfoItemStatus GetStatusForItem(IStatusItem controlItem)
    {
      // Error and Ok carry over unchanged, while NotConfigured and any other ULNodeStatus become
      // NotChecked, so the getter returns only these three values.
      SystemInfoItemStatus status;
      
      switch (controlItem.Status)
      {
        case ULNodeStatus.Error:
          status =                          SystemInfoItemStatus.Error;
          break;
        
        case ULNodeStatus.Ok:
          status =                          SystemInfoItemStatus.Ok;
          break;
        
        case ULNodeStatus.NotConfigured:
          status =                          SystemInfoItemStatus.NotChecked;
          break;
        
        default:
          status =                          SystemInfoItemStatus.NotChecked;
          break;
      }

    return status;
    }

    /// <summary>
    /// Sets the status for desired item.
    /// </summary>
    /// <param name="controlItem">Item to set the status for.</param>
    /// <param name="status">Status to set.</param>
    protected void SetStatusForItem(IStatusItem controlItem, SystemInfoItemStatus status)
    {
      // The reverse mapping: NotChecked and any value outside the three named cases, such as an
      // integer cast to the enum, both store NotConfigured.
      ULNodeStatus newStatus;

      switch (status)
      {
        case SystemInfoItemStatus.Error:
          newStatus =                       ULNodeStatus.Error;
          break;

        case SystemInfoItemStatus.Ok:
          newStatus =                       ULNodeStatus.Ok;
          break;

        case SystemInfoItemStatus.NotChecked:
          newStatus =                       ULNodeStatus.NotConfigured;
          break;

        default:
          newStatus =                       ULNodeStatus.NotConfigured;
          break;
      }

      // Writes through IStatusItem, so both node and connector items can be passed; how the new
      // status looks on screen is up to the item.
      controlItem.Status =                  newStatus;
    }
    #endregion
  }
}
