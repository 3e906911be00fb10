/*
 * Base view for a two-list object picker in WinForms: one grid lists the objects that can be
 * chosen and another lists the chosen ones. Add and remove buttons, drag and drop, and
 * double-click move objects between the lists or jump to an object. Controls are assigned through
 * property setters, which move event handlers from the old control to the new one and sync its
 * state. Grid selection, first visible row and current row are saved into the model and
 * controller, then restored after the model changes. Bursts of selection changes are collapsed by
 * short timers before button states are recalculated.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using Syvoto.SharedLibrary.Objects;
using Syvoto.SharedLibrary.Tracing;
using Syvoto.UniLock.AdgangsEditor.Controls.ObjectSelector.Containers;
using Syvoto.UniLock.AdgangsEditor.Controls.ObjectSelector.EventArguments;
using Syvoto.UniLock.AdgangsEditor.Controls.ObjectSelector.Validation;
using Syvoto.UniLock.AdgangsEditor.ObjectImages;
using Syvoto.UniLock.Common.Types.DataContracts.Enums;
using Syvoto.UniLock.Common.UnilockControls.EventArguments;
using Syvoto.UniLock.Common.UnilockControls.XceedGrid;
using Xceed.Grid;

namespace Syvoto.UniLock.AdgangsEditor.Controls.ObjectSelector.Base
   {
   /// <summary>
   /// Generic view for the picker, where TId is the id type read from each grid row's "Id" column.
   /// The caller assigns the grids, buttons and labels after construction and calls Setup to
   /// configure the grids and set the object type. Setup must run before any jump to an object,
   /// because those paths read m_Setup.ObjectType. A model Updated event redraws both lists while
   /// Activated is true.
   /// </summary>
   public abstract class ObjectSelectorViewBase<TSortId, TId, TObjectContainer, TModel, TController> :
         MVC.BasicView<TModel, TController>, IObjectSelectorViewBase
      where TSortId : IComparable, IComparable<TSortId>, IConvertible, IEquatable<TSortId>
      where TObjectContainer : class, IObjectContainer<TSortId, TId>
      where TModel : IObjectSelectorModelBase<TSortId, TId, TObjectContainer>
      where TController : IObjectSelectorController<TId>
      {
      /// <summary>
      /// Image source shared by the constructor (unknown-object image) and SetupBase, which falls
      /// back to the image for the object type.
      /// </summary>
      protected readonly IObjectImageList m_ImageList;
      /// <summary>
      /// Current grid configuration. It is replaced by SetupBase, read by SetupGrid, and used for
      /// the object type in jump notifications, so jumping before Setup has no object type.
      /// </summary>
      protected IObjectSelectorSetup m_Setup;

      /// <summary>
      /// Header text is the description followed by the optional count part and a colon, e.g.
      /// description "X" with 3 objects gives "X (3):", and with 0 objects gives "X:".
      /// </summary>
      private const string HeaderFormat = "{0}{1}:";
      private const string CountFormat = " ({0})";
      /// <summary>
      /// Clamp range for SelectedObjectWidth, in percent. The available side always gets the rest
      /// of 100.
      /// </summary>
      private const float SelectedObjectMaxWidth = 75.0f;
      private const float SelectedObjectMinWidth = 25.0f;

      // Available objects
      private Label l_Available;
      private Button b_AvailableJump;
      private ULXceedGrid xg_Available;
      private Button b_Add;
      private Button b_AvailableReload;
      /// <summary>
      /// Debounce timer for the available grid. A selection change unsubscribes the handler and
      /// starts this 50 ms timer. The tick updates the Add state once and subscribes the handler
      /// again.
      /// </summary>
      private readonly Timer t_AvailableHighlightingUpdate;

      // Selected objects
      private Label l_Selected;
      private Button b_SelectedJump;
      private ULXceedGrid xg_Selected;
      private Button b_Remove;
      private Button b_Upward;
      private Button b_Downward;
      /// <summary>
      /// Debounce timer for the selected grid, working like the available one. Its tick also
      /// refreshes the move buttons and raises HighlightingUpdated.
      /// </summary>
      private readonly Timer t_SelectedHighlightingUpdate;

      // Events related metadata
      private bool m_Enabled;
      private bool m_Activated;
      private System.Drawing.Image m_Image;
      private string m_AvailableObjectDescription;
      private string m_SelectedObjectDescription;
      private bool m_JumpButtonsVisible;
      /// <summary>
      /// True while the grid is unassigned or its window handle is gone. Selection handlers and
      /// timer ticks skip the grid while it is true. It starts true and is cleared only when a
      /// non-null grid is assigned.
      /// </summary>
      private bool m_AvailableHandleDestroyed;
      private bool m_SelectedHandleDestroyed;
      /// <summary>
      /// Percentage of the width given to the selected list. It starts at 50 and the setter clamps
      /// it to 25–75.
      /// </summary>
      private float m_SelectedObjectWidth;

      #region Events

      /// <summary>
      /// Raised only when the object validator rejects an add or remove. The move is then not
      /// carried out.
      /// </summary>
      public event EventHandler<Validation.ValidationResultEventArgs> Validated;

      /// <summary>
      /// Raised after every model update, after DirtyCheck has run, even when redrawing the view
      /// threw.
      /// </summary>
      public event EventHandler<EventArgs> Updated;

      /// <summary>
      /// Raised from the selected grid's debounced selection tick with the number of highlighted
      /// rows. The available grid does not raise it.
      /// </summary>
      public event EventHandler<HighlightingUpdatedEventArgs> HighlightingUpdated;

      public event EventHandler<CurrentObjectChangedEventArgs> CurrentObjectChanged;

      public event EventHandler<EventArgs> SelectedObjectsChanged;

      /// <summary>
      /// Raised by the reload button of the available list. The view reloads nothing itself.
      /// </summary>
      public event EventHandler<ReloadEventArgs> Reload;

      #endregion

      #region Construction/destruction


      /// <summary>
      /// Subscribes to model updates, then sets defaults: activated, disabled, not dirty, 50 %
      /// width, and both grid flags marked destroyed until grids are assigned. Setting the two
      /// descriptions refreshes the headers, because each changes from null. The two 50 ms timers
      /// start disabled and only run when selection changes.
      /// </summary>
      protected ObjectSelectorViewBase(TModel model, TController controller) : base(model, controller)
         {
         m_ImageList = ObjectImageList.Default;

         // Initialize properties.
         Image = m_ImageList.GetImageUnknown();

         // Attach event handlers.
         m_Model.Updated += UiOnModelUpdated;


         // Off by default. When on, an add makes the first added object the current row of the
         // selected grid.
         SetCurrentOnSelect = false;

         // Initialize metadata.
         m_Activated = true;
         // The view starts disabled, so SetSelectorEnabling keeps Add and Remove off and clears
         // their count labels until Enabled is set.
         m_Enabled = false;
         IsDirty = false;
         AvailableObjectDescription = "Valgbare objekter";
         SelectedObjectDescription = "Valgte objekter";
         m_AvailableHandleDestroyed = true;
         m_SelectedHandleDestroyed = true;
         m_SelectedObjectWidth = 50.0f;

         // Initialize Timers
         t_AvailableHighlightingUpdate = new Timer
            {
            Interval = 50,
            Enabled = false
            };
         t_AvailableHighlightingUpdate.Tick += UiOnAvailableHighlightingUpdateTick;

         t_SelectedHighlightingUpdate = new Timer
            {
            Interval = 50,
            Enabled = false
            };
         t_SelectedHighlightingUpdate.Tick += OnSelectedHighlightingUpdateTick;
         }

      #endregion

      #region Publics

      #region Available objects

      public Label AvailableLabel
         {
         get => l_Available;
         set
            {
            l_Available = value;
            // Refreshes the header right away from the model's current count, so a label assigned
            // late still shows the count.
            UpdateHeader(ObjectSelectionListType.ObjectsAvailable, m_Model.ObjectsAvailable.Count);
            }
         }

      public Button AvailableJumpButton
         {
         get => b_AvailableJump;
         set
            {
            // Removes the handler from the old button before switching, so a button used again
            // does not fire the jump twice.
            b_AvailableJump?.RemoveEventHandler(nameof(b_AvailableJump.Click), UiOnAvailableJump);

            b_AvailableJump = value;
            b_AvailableJump?.AddEventHandler(nameof(b_AvailableJump.Click), UiOnAvailableJump);

            // A new jump button takes on the current image, visibility and enabled state, so
            // assignment order against those properties does not matter.
            b_AvailableJump?.SetProperty(nameof(b_AvailableJump.Image), Image);
            b_AvailableJump?.SetProperty(nameof(b_AvailableJump.Visible), JumpButtonsVisible);
            b_AvailableJump?.SetProperty(nameof(b_AvailableJump.Enabled), Enabled);
            }
         }

      public ULXceedGrid AvailableGrid
         {
         get => xg_Available;
         set
            {
            // 1. Remove any previous event handlers & reset source
            Unbind(ObjectSelectionListType.ObjectsAvailable);

            // 2. Replace work component if changed...
            xg_Available = value;
            // A new grid is treated as having a live handle. Clearing the grid sets the flag, so
            // pending debounce ticks skip it.
            m_AvailableHandleDestroyed = xg_Available == null;

            // 3. Setup component if any setup object...
            SetupGrid(ObjectSelectionListType.ObjectsAvailable);

            // 4. Set state
            xg_Available?.SetProperty(nameof(xg_Available.Enabled), Enabled);


            // 4. Bind any relevant data if component configured...
            Bind();
            }
         }
      public Button AddButton
         {
         get => b_Add;
         set
            {
            // Remove any previous event handlers
            b_Add?.RemoveEventHandler(nameof(b_Add.Click), UiOnAdd);

            // If changed...
            b_Add = value;

            // Add new event handlers
            b_Add?.AddEventHandler(nameof(b_Add.Click), UiOnAdd);

            // Update enabled states
            SetButtonsEnabling();
            }
         }
      public Label AddLabel { get; set; }

      public Button AvailableReloadButton
         {
         get => b_AvailableReload;
         set
            {
            b_AvailableReload?.RemoveEventHandler(nameof(b_AvailableReload.Click), UiOnAvailableReload);

            b_AvailableReload = value;

            b_AvailableReload?.AddEventHandler(nameof(b_AvailableReload.Click), UiOnAvailableReload);

            b_AvailableReload?.SetProperty(nameof(b_AvailableReload.Enabled), Enabled);
            }
         }
      public Label AvailableReloadLabel { get; set; }
      /// <summary>
      /// Whatever the selected list does not take, e.g. a selected width of 60 leaves 40.
      /// </summary>
      public float AvailableObjectWidth => 100.0f - m_SelectedObjectWidth;

      #endregion

      #region Selected objects

      public Label SelectedLabel
         {
         get => l_Selected;
         set
            {
            l_Selected = value;
            // Shows the selected list's description and current count, e.g. "X (2):" with two
            // chosen objects.
            UpdateHeader(ObjectSelectionListType.ObjectsSelected, m_Model.ObjectsSelected.Count);
            }
         }

      public Button SelectedJumpButton
         {
         get => b_SelectedJump;
         set
            {
            b_SelectedJump?.RemoveEventHandler(nameof(b_SelectedJump.Click), UiOnSelectedJump);

            b_SelectedJump = value;
            b_SelectedJump?.AddEventHandler(nameof(b_SelectedJump.Click), UiOnSelectedJump);

            b_SelectedJump?.SetProperty(nameof(b_SelectedJump.Image), Image);
            b_SelectedJump?.SetProperty(nameof(b_SelectedJump.Visible), JumpButtonsVisible);
            b_SelectedJump?.SetProperty(nameof(b_SelectedJump.Enabled), Enabled);
            }
         }

      public ULXceedGrid SelectedGrid
         {
         get => xg_Selected;
         set
            {
            // 1. Remove any previous event handlers & reset source
            Unbind(ObjectSelectionListType.ObjectsSelected);

            // 2. Replace work component if changed...
            xg_Selected = value;
            m_SelectedHandleDestroyed = xg_Selected == null;

            // 3. Setup component if any setup object...
            SetupGrid(ObjectSelectionListType.ObjectsSelected);

            // 4. Set state
            xg_Selected?.SetProperty(nameof(xg_Selected.Enabled), Enabled);


            // 4. Bind any relevant data if component configured...
            Bind();
            }
         }


      public Button RemoveButton
         {
         get => b_Remove;
         set
            {
            // Remove any previous event handlers
            b_Remove?.RemoveEventHandler(nameof(b_Remove.Click), UiOnRemove);

            // If changed...
            b_Remove = value;

            // Add new event handlers
            b_Remove?.AddEventHandler(nameof(b_Remove.Click), UiOnRemove);

            // Update enabled states
            SetButtonsEnabling();
            }
         }
      public Label RemoveLabel { get; set; }

      public Button SelectedUpwardButton
         {
         get => b_Upward;
         set
            {
            // Remove any previous event handlers
            b_Upward?.RemoveEventHandler(nameof(b_Upward.Click), UiOnUpward);

            // If changed...
            b_Upward = value;

            // Add new event handlers
            b_Upward?.AddEventHandler(nameof(b_Upward.Click), UiOnUpward);

            // The move buttons are shown only when the model allows sorting. Without a model they
            // stay visible.
            b_Upward?.SetProperty(nameof(b_Upward.Visible), m_Model?.Sortable ?? true);


            // Update enabled states
            SetButtonsEnabling();
            }
         }

      public Button SelectedDownwardButton
         {
         get => b_Downward;
         set
            {
            // Remove any previous event handlers
            b_Downward?.RemoveEventHandler(nameof(b_Downward.Click), UiOnDownward);

            // If changed...
            b_Downward = value;

            // Add new event handlers
            b_Downward?.AddEventHandler(nameof(b_Downward.Click), UiOnDownward);


            b_Downward?.SetProperty(nameof(b_Downward.Visible), m_Model?.Sortable ?? true);


            // Update enabled states
            SetButtonsEnabling();
            }
         }

      public float SelectedObjectWidth
         {
         get => m_SelectedObjectWidth;
         set
            {
            // Example: 10 is stored as 25 and 90 as 75, so AvailableObjectWidth then gives 75 and
            // 25.
            if (value < SelectedObjectMinWidth)
               m_SelectedObjectWidth = SelectedObjectMinWidth;
            else if (value > SelectedObjectMaxWidth)
               m_SelectedObjectWidth = SelectedObjectMaxWidth;
            else
               m_SelectedObjectWidth = value;
            }
         }

      #endregion

      public Type IdType => typeof(TId);
      public bool SetCurrentOnSelect { get; set; }

      #region From IController (MVC pattern)

      #region Publics

      /// <summary>
      /// Turning this off shows headers without counts and unbinds both grids. Turning it on
      /// redraws from the model, as a model update does.
      /// </summary>
      public bool Activated
         {
         get => m_Activated;
         set
            {
            m_Activated = value;
            OnModelOrActivatedChanged(m_Model);
            }
         }

      /// <summary>
      /// Pushes the state to the grids, jump buttons and reload button, then recalculates Add,
      /// Remove and the move buttons, which also require Enabled.
      /// </summary>
      public virtual bool Enabled
         {
         get => m_Enabled;
         set
            {
            m_Enabled = value;
            OnEnabledChanged();
            }
         }

      #endregion

      #endregion

      /// <summary>
      /// Set from Setup's image or the object-type image. Changing it updates both jump buttons.
      /// </summary>
      public System.Drawing.Image Image
         {
         get => m_Image;
         private set
            {
            m_Image = value;
            OnImageChanged();
            }
         }

      public string AvailableObjectDescription
         {
         get => m_AvailableObjectDescription;
         set
            {
            // The left operand reads the old value before the assignment runs, so the header is
            // refreshed only when the text actually changes.
            if (m_AvailableObjectDescription != (m_AvailableObjectDescription = value))
               UpdateHeader(ObjectSelectionListType.ObjectsAvailable, m_Model.ObjectsAvailable.Count);
            }
         }

      public string SelectedObjectDescription
         {
         get => m_SelectedObjectDescription;
         set
            {
            if (m_SelectedObjectDescription != (m_SelectedObjectDescription = value))
               UpdateHeader(ObjectSelectionListType.ObjectsSelected, m_Model.ObjectsSelected.Count);
            }
         }

      public bool JumpButtonsVisible
         {
         get => m_JumpButtonsVisible;
         set
            {
            m_JumpButtonsVisible = value;
            SelectedJumpButton?.SetProperty(nameof(SelectedJumpButton.Visible), m_JumpButtonsVisible);
            AvailableJumpButton?.SetProperty(nameof(AvailableJumpButton.Visible), m_JumpButtonsVisible);
            }
         }

      #endregion

      #region Publics

      /// <summary>
      /// Reloads the model's object list. The available grid is unbound first so no grid events
      /// fire while the model changes, and it is rebound afterwards. A null argument leaves the
      /// model unchanged but still refreshes the buttons and rebinding.
      /// </summary>
      public void Init(IEnumerable<ObjectInfo<TId>> objects)
         {
         // Remove any previous event handlers & reset source for available objects bind such any existing
         Unbind(ObjectSelectionListType.ObjectsAvailable);

         objects?.Apply(ao => m_Model.Init(objects, true));

         SetButtonsEnabling();

         // Update source, event handlers and component states if any relevant data and components configured
         Bind();
         }

      public void Init(IDictionary<TId, string> objects)
         {
         // Turns each id/name pair into an object carrying the current Image, so Setup should run
         // first for the type-specific image. A null dictionary does nothing.
         objects?.Select(ao => new ObjectInfo<TId>(ao.Key, Image, ao.Value))
                 .Apply(Init);
         }

      /// <summary>
      /// Makes the row at rowIndex current in the chosen grid and records that grid's highlighting.
      /// Only a single list type is accepted; a combined flag value throws.
      /// </summary>
      public void InitCurrentRow(ObjectSelectionListType objectListType, int rowIndex = 0)
         {
         switch (objectListType)
            {
            case ObjectSelectionListType.ObjectsAvailable:
               InitCurrentRow(AvailableGrid, objectListType, rowIndex);
               break;

            case ObjectSelectionListType.ObjectsSelected:
               InitCurrentRow(SelectedGrid, objectListType, rowIndex);
               break;

            default:
               throw new ArgumentOutOfRangeException($"{nameof(ObjectSelectorViewBase<TSortId, TId, TObjectContainer, TModel, TController>)}::{nameof(InitCurrentRow)}  Type = {objectListType}");
            }
         }

      /// <summary>
      /// Attaches a BindingSource and the six grid handlers only when the grid has no DataSource,
      /// so calling it repeatedly does not stack handlers. Unbind is the matching reset.
      /// </summary>
      public void Bind()
         {
         if (SelectedGrid != null && SelectedGrid.DataSource == null)
            {
            SetGridSource(SelectedGrid, m_Model.ObjectsSelected.Source);
            SetGridEventHandlers(SelectedGrid, true, UiOnSelectedEnter, UiOnSelectedCurrentRowChanged, UiOnSelectedSelectedRowsChanged, UiOnSelectedDragDrop, UiOnSelectedFirstVisibleRowChanged,
               UiOnSelectedHandleDestroyed);
            }

         if (AvailableGrid != null && AvailableGrid.DataSource == null)
            {
            SetGridSource(AvailableGrid, m_Model.ObjectsAvailable.Source);
            SetGridEventHandlers(AvailableGrid, true, UiOnAvailableEnter, UiOnAvailableCurrentRowChanged, UiOnAvailableSelectedRowsChanged, UiOnAvailableDragDrop, UiOnAvailableFirstVisibleRowChanged,
               UiOnAvailableHandleDestroyed);
            }
         }

      /// <summary>
      /// Defaults to both lists. Each flagged grid loses its handlers and its data source, which
      /// leaves it ready for the next Bind.
      /// </summary>
      public void Unbind(ObjectSelectionListType objectListType = ObjectSelectionListType.ObjectsAvailable | ObjectSelectionListType.ObjectsSelected)
         {
         // AvailableGrid event handlers & source
         if (objectListType.HasFlag(ObjectSelectionListType.ObjectsAvailable))
            {
            SetGridEventHandlers(AvailableGrid, false, UiOnAvailableEnter, UiOnAvailableCurrentRowChanged, UiOnAvailableSelectedRowsChanged, UiOnAvailableDragDrop, UiOnAvailableFirstVisibleRowChanged,
               UiOnAvailableHandleDestroyed);
            SetGridSource(AvailableGrid, null);
            }

         // SelectedGrid event handlers & source
         if (objectListType.HasFlag(ObjectSelectionListType.ObjectsSelected))
            {
            SetGridEventHandlers(SelectedGrid, false, UiOnSelectedEnter, UiOnSelectedCurrentRowChanged, UiOnSelectedSelectedRowsChanged, UiOnSelectedDragDrop, UiOnSelectedFirstVisibleRowChanged,
               UiOnSelectedHandleDestroyed);
            SetGridSource(SelectedGrid, null);
            }
         }

      /// <summary>
      /// Makes each flagged list's BindingSource tell bound grids to reread their items. Pass true
      /// when the item structure changed as well.
      /// </summary>
      public void ResetBindings(ObjectSelectionListType objectListType, bool metadataChanged)
         {
         // AvailableGrid event handlers & source
         if (objectListType.HasFlag(ObjectSelectionListType.ObjectsAvailable))
            m_Model.ObjectsAvailable.Source.ResetBindings(metadataChanged);

         // SelectedGrid event handlers & source
         if (objectListType.HasFlag(ObjectSelectionListType.ObjectsSelected))
            m_Model.ObjectsSelected.Source.ResetBindings(metadataChanged);
         }

      /// <summary>
      /// Stores the grid's highlighted rows in the controller. Only a single list type is accepted.
      /// </summary>
      public void SetHighlightedObjects(ObjectSelectionListType objectListType)
         {
         switch (objectListType)
            {
            case ObjectSelectionListType.ObjectsAvailable:
               SetHighlightedObjects(AvailableGrid, objectListType);
               break;

            case ObjectSelectionListType.ObjectsSelected:
               SetHighlightedObjects(SelectedGrid, objectListType);
               break;

            default:
               throw new ArgumentOutOfRangeException($"{nameof(ObjectSelectorViewBase<TSortId, TId, TObjectContainer, TModel, TController>)}::{nameof(SetHighlightedObjects)}  Type = {objectListType}");
            }
         }

      /// <summary>
      /// Recomputes every button from the live grid selection counts. The windows set Enabled and
      /// the buttons before the grids (and InitView unsets the grids before the buttons), so a grid
      /// not assigned yet counts no selected rows.
      /// </summary>
      public void SetButtonsEnabling()
         {
         // Available grid depended objects
         SetSelectorEnabling(AddLabel, AddButton, ULXceedGridUtils.GetSelectedRowsCount(AvailableGrid));

         // Selected grid depended objects
         var selected = ULXceedGridUtils.GetSelectedRowsCount(SelectedGrid);

         SetSelectorEnabling(RemoveLabel, RemoveButton, selected);


         // Sort up-down buttons
         SelectedUpwardButton.SetProperty(nameof(SelectedUpwardButton.Enabled), GetUpwardButtonEnabling(selected));
         // Up and down are enabled only when Enabled is true, exactly one selected-list row is
         // highlighted, and that object is not already first or last.
         SelectedDownwardButton.SetProperty(nameof(SelectedDownwardButton.Enabled), GetDownwardButtonEnabling(selected));
         }

      /// <summary>
      /// Unsubscribes the double-click handlers from the old setup's row templates before the setup
      /// is replaced, then subscribes them on the new one. Calling Setup twice therefore does not
      /// double the jump on double-click.
      /// </summary>
      public virtual void Setup(IObjectSelectorSetup setup)
         {
         // Remove event handling
         if (m_Setup != null)
            {
            if (m_Setup.SetupAvailable?.DataRowTemplate != null)
               m_Setup.SetupAvailable.DataRowTemplate.CellDoubleClick -= UiOnCellDoubleClicked;
            if (m_Setup.SetupSelected?.DataRowTemplate != null)
               m_Setup.SetupSelected.DataRowTemplate.CellDoubleClick -= UiOnCellDoubleClicked;
            }

         // View depended setup
         SetupBase(setup);

         // Register events
         if (m_Setup != null)
            {
            if (m_Setup.SetupAvailable?.DataRowTemplate != null)
               m_Setup.SetupAvailable.DataRowTemplate.CellDoubleClick += UiOnCellDoubleClicked;
            if (m_Setup.SetupSelected?.DataRowTemplate != null)
               m_Setup.SetupSelected.DataRowTemplate.CellDoubleClick += UiOnCellDoubleClicked;
            }
         }

      /// <summary>
      /// Reports the grid's current row to the controller and raises CurrentObjectChanged. Only a
      /// single list type is accepted.
      /// </summary>
      public virtual void SetCurrentObject(ObjectSelectionListType objectListType)
         {
         switch (objectListType)
            {
            case ObjectSelectionListType.ObjectsAvailable:
               SetCurrentObject(AvailableGrid, objectListType);
               break;

            case ObjectSelectionListType.ObjectsSelected:
               SetCurrentObject(SelectedGrid, objectListType);
               break;

            default:
               throw new ArgumentOutOfRangeException($"{nameof(ObjectSelectorViewBase<TSortId, TId, TObjectContainer, TModel, TController>)}::{nameof(SetCurrentObject)}  Type = {objectListType}");
            }
         }

      #endregion

      #region Protected methods

      /// <summary>
      /// Called after every model update, before Updated is raised.
      /// </summary>
      protected abstract void DirtyCheck();

      protected void SetupBase(IObjectSelectorSetup setup)
         {
         m_Setup = setup;

         // A null setup keeps the previous image. Otherwise the setup's own image is used, or the
         // image for its object type.
         if (m_Setup != null)
            Image = m_Setup.Image ?? m_ImageList.GetImage(m_Setup.ObjectType);

         SetupGrid(ObjectSelectionListType.ObjectsAvailable);
         SetupGrid(ObjectSelectionListType.ObjectsSelected);
         }

      /// <summary>
      /// Restores saved view state on a grid. Row selection is always cleared, then each row is
      /// selected if its id is in highlightedIds. A default(TId) first-visible or current id means
      /// "not set", e.g. with int ids 0 restores neither, so an object whose id equals the default
      /// can never become the restored first visible or current row. Rows are matched through the
      /// "Id" column.
      /// </summary>
      protected void UpdateView(ULXceedGrid xcGrid, HashSet<TId> highlightedIds, TId firstVisibleId, TId currentId)
         {
         if (xcGrid != null && highlightedIds != null)
            {
            xcGrid.SelectedRows.Clear();

            var id = GetIdFieldName();

            var hasVisibleId = !EqualityComparer<TId>.Default.Equals(firstVisibleId, default(TId));
            var hasCurrentId = !EqualityComparer<TId>.Default.Equals(currentId, default(TId));

            // Skips the row scan when there is nothing to restore. The selection has already been
            // cleared.
            if (highlightedIds.Any() || hasVisibleId || hasCurrentId)
               foreach (Xceed.Grid.DataRow dataRow in xcGrid.DataRows)
                  {
                  var value = dataRow.GetValueFromRow<TId>(id);

                  dataRow.IsSelected = highlightedIds.Contains(value);

                  if (EqualityComparer<TId>.Default.Equals(firstVisibleId, value))
                     xcGrid.FirstVisibleRow = dataRow;
                  if (EqualityComparer<TId>.Default.Equals(currentId, value))
                     xcGrid.CurrentRow = dataRow;
                  }
            }
         }
      #endregion

      #region Event Handling

      /// <summary>
      /// Jumps to the object in the double-clicked row. The row's id is read from the "Id" column
      /// and the object type comes from the current setup.
      /// </summary>
      protected virtual void UiOnCellDoubleClicked(DataCell xcCell)
         {
         var id = ((DataRow)xcCell.ParentRow).GetValueFromRow<TId>(GetIdFieldName());

         NotifyJumpToObject(m_Setup.ObjectType, id);
         }

      /// <summary>
      /// Writes the highlighting of both grids to the controller, the selected grid first.
      /// </summary>
      protected void SaveHighlightings()
         {
         SetHighlightedObjects(SelectedGrid, ObjectSelectionListType.ObjectsSelected);
         SetHighlightedObjects(AvailableGrid, ObjectSelectionListType.ObjectsAvailable);
         }

      /// <summary>
      /// Reapplies the model's saved highlighting, scroll position and current row to both grids.
      /// </summary>
      protected void RestoreHighlightings()
         {
         UpdateView(SelectedGrid, m_Model.ObjectsSelected.HighlightedIds, m_Model.ObjectsSelected.FirstVisibleId, m_Model.ObjectsSelected.CurrentId);
         UpdateView(AvailableGrid, m_Model.ObjectsAvailable.HighlightedIds, m_Model.ObjectsAvailable.FirstVisibleId, m_Model.ObjectsAvailable.CurrentId);
         }

      /// <summary>
      /// Column name that every id lookup in this class reads from grid rows. TId must match that
      /// column's type.
      /// </summary>
      protected string GetIdFieldName()
         {
         return "Id";
         }

      protected void NotifyUpdated()
         {
         Updated?.Invoke(this, new EventArgs());
         }

      protected void NotifyJumpToObject(UniLockObjectType objectType, object id)
         {
         base.NotifyJumpToObject(this, new ObjectIdEventArgs(objectType, id));
         }

      protected void NotifyHighlightingUpdated(ObjectSelectionListType objectListType, int selectedRowsCount)
         {
         HighlightingUpdated?.Invoke(this, new HighlightingUpdatedEventArgs(objectListType, selectedRowsCount));
         }

      protected void NotifyCurrentObjectChanged(ObjectSelectionListType objectListType)
         {
         CurrentObjectChanged?.Invoke(this, new CurrentObjectChangedEventArgs(objectListType));
         }

      protected void NotifySelectedObjectsChanged()
         {
         SelectedObjectsChanged?.Invoke(this, new EventArgs());
         }

      /// <summary>
      /// Moves the highlighted available objects into the selected list, showing the wait cursor.
      /// The finally block restores the cursor on every exit, including an early return after
      /// validation fails.
      /// </summary>
      protected void SelectObjects()
         {
         var saveCursor = Cursor.Current;

         try
            {
            Cursor.Current = Cursors.WaitCursor;

            // Save hgilightings for available objects 
            SetHighlightedObjects(AvailableGrid, ObjectSelectionListType.ObjectsAvailable);

            // Current object handling 
            var newIdHighlight = default(TId);
            // The id is taken before the move, while the object is still highlighted in the
            // available list.
            if (SetCurrentOnSelect)
               newIdHighlight = m_Controller.GetFirstHighlightedObjectId(ObjectSelectionListType.ObjectsAvailable);

            // Select objects 
            var result = m_Model.ObjectValidator.Validate(m_Model.ObjectsAvailable.GetHighlightedObjects());
            // A rejected validation raises Validated and leaves both lists and bindings unchanged.
            if (!result.Ok)
               {
               NotifyValidated(result);
               return;
               }

            // Both grids are unbound before the controller changes the lists, so grid events do
            // not fire during the change. Rebinding happens through Bind, reached from the model's
            // Updated handler while Activated, or from an explicit call.
            Unbind(ObjectSelectionListType.ObjectsAvailable | ObjectSelectionListType.ObjectsSelected);

            m_Controller.SelectObjects();

            if (SetCurrentOnSelect)
               {
               // Finds the added object in the selected grid by its remembered id, makes it
               // current, and reports it to the controller.
               var objectsSelectedRow = SelectedGrid.GetRowFromValue(GetIdFieldName(), newIdHighlight);
               SelectedGrid.SetCurrentRow(objectsSelectedRow);
               SetCurrentObject(ObjectSelectionListType.ObjectsSelected);
               }

            SetButtonsEnabling();

            NotifySelectedObjectsChanged();
            }
         finally
            {
            Cursor.Current = saveCursor;
            }
         }

      /// <summary>
      /// Reverse of SelectObjects: validates and removes the highlighted selected objects, showing
      /// the wait cursor and restoring it in finally. Afterwards the selected grid's current row is
      /// reported again, because the previous one may have been removed.
      /// </summary>
      protected void DeselectObjects()
         {
         var saveCursor = Cursor.Current;

         try
            {
            Cursor.Current = Cursors.WaitCursor;

            // Save hgilightings for selected objects 
            SetHighlightedObjects(SelectedGrid, ObjectSelectionListType.ObjectsSelected);

            // Deselect objects 
            var result = m_Model.ObjectValidator.Validate(m_Model.ObjectsSelected.GetHighlightedObjects());
            if (!result.Ok)
               {
               NotifyValidated(result);
               return;
               }

            Unbind(ObjectSelectionListType.ObjectsAvailable | ObjectSelectionListType.ObjectsSelected);

            m_Controller.DeselectObjects();

            SetCurrentObject(ObjectSelectionListType.ObjectsSelected);
            SetButtonsEnabling();

            NotifySelectedObjectsChanged();
            }
         finally
            {
            Cursor.Current = saveCursor;
            }
         }

      /// <summary>
      /// Applies a debounced selection count for the selected list: the Remove state and label, the
      /// move buttons, resubscription of the selection handler that UiOnSelectedSelectedRowsChanged
      /// removed, and the HighlightingUpdated event.
      /// </summary>
      protected void OnSelectedHighlightingUpdate(int selectedRowsCount)
         {
         // Remove button enabled states
         SetSelectorEnabling(RemoveLabel, RemoveButton, selectedRowsCount);

         // Upward and downward button enabled states
         SelectedUpwardButton.SetProperty(nameof(SelectedUpwardButton.Enabled), GetUpwardButtonEnabling(selectedRowsCount));
         SelectedDownwardButton.SetProperty(nameof(SelectedDownwardButton.Enabled), GetDownwardButtonEnabling(selectedRowsCount));

         // Resubscribe to event handler
         SelectedGrid.SelectedRowsChanged += UiOnSelectedSelectedRowsChanged;

         NotifyHighlightingUpdated(ObjectSelectionListType.ObjectsSelected, selectedRowsCount);
         }

      /// <summary>
      /// Called with Decrease for the up button and Increase for the down button. The base version
      /// only stores the selected grid's highlighting in the controller before any move.
      /// </summary>
      protected virtual void ChangeObjectPosition(ObjectPositionChange objectPositionChange)
         {
         SetHighlightedObjects(SelectedGrid, ObjectSelectionListType.ObjectsSelected);
         }
      #endregion

      #region Private methods

      /// <summary>
      /// Adds or removes the same six handlers, so Bind and Unbind stay symmetric. A null grid is
      /// ignored.
      /// </summary>
      private static void SetGridEventHandlers(
         ULXceedGrid xcGrid, bool attach, EventHandler enterEventHandler, EventHandler currentRowChangedEventHandler, EventHandler selectedRowsChangedEventHandler,
         DragEventHandler dragDropEventHandler, EventHandler firstVisibleRowChangedEventHandler, EventHandler handleDestroyed)
         {
         if (xcGrid != null)
            {
            if (attach)
               {
               xcGrid.Enter += enterEventHandler;
               xcGrid.CurrentRowChanged += currentRowChangedEventHandler;
               xcGrid.SelectedRowsChanged += selectedRowsChangedEventHandler;
               xcGrid.DragDrop += dragDropEventHandler;
               xcGrid.FirstVisibleRowChanged += firstVisibleRowChangedEventHandler;
               xcGrid.HandleDestroyed += handleDestroyed;
               }
            else
               {
               xcGrid.Enter -= enterEventHandler;
               xcGrid.CurrentRowChanged -= currentRowChangedEventHandler;
               xcGrid.SelectedRowsChanged -= selectedRowsChangedEventHandler;
               xcGrid.DragDrop -= dragDropEventHandler;
               xcGrid.FirstVisibleRowChanged -= firstVisibleRowChangedEventHandler;
               xcGrid.HandleDestroyed -= handleDestroyed;
               }
            }
         }

      private void UiOnAvailableJump(object sender, EventArgs e)
         {
         // Jumps to the first highlighted object of the available grid, or sends default(TId) when
         // nothing is highlighted.
         NotifyJumpToObject(AvailableGrid);
         }

      private void UiOnAdd(object sender, EventArgs e)
         {
         // Select objects
         SelectObjects();
         }

      private void UiOnAvailableCurrentRowChanged(object sender, EventArgs e)
         {
         SetCurrentObject(ObjectSelectionListType.ObjectsAvailable);
         }

      /// <summary>
      /// Dropping grid rows onto the available grid removes them from the selected list. Other drag
      /// data is ignored.
      /// </summary>
      private void UiOnAvailableDragDrop(object sender, DragEventArgs e)
         {
         // Did we receive the data we wanted? If so, deselect objects
         if (e.Data.GetDataPresent(typeof(ULXceedDragItemType)))
            DeselectObjects();
         }

      private void UiOnAvailableEnter(object sender, EventArgs e)
         {
         SetCurrentObject(ObjectSelectionListType.ObjectsAvailable);
         }

      /// <summary>
      /// Remembers the id of the top visible row, or default(TId) when there is none, so UpdateView
      /// can scroll back after a rebind.
      /// </summary>
      private void UiOnAvailableFirstVisibleRowChanged(object sender, EventArgs e)
         {
         if (m_Model.ObjectsAvailable != null)
            m_Model.ObjectsAvailable.FirstVisibleId = GetFirstOVisibleId(AvailableGrid);
         }

      /// <summary>
      /// First half of the debounce: the handler removes itself so later selection events in the
      /// burst are ignored, and starts the timer. Nothing happens while the grid's handle is gone.
      /// </summary>
      private void UiOnAvailableSelectedRowsChanged(object sender, EventArgs e)
         {
         if (AvailableGrid != null && !m_AvailableHandleDestroyed)
            {
            lock (AvailableGrid)
               AvailableGrid.SelectedRowsChanged -= UiOnAvailableSelectedRowsChanged;

            t_AvailableHighlightingUpdate.Enabled = true;
            }
         }

      /// <summary>
      /// Stops the timer so it fires once per burst, updates Add from the final count, and
      /// subscribes the handler again. If the handle was destroyed meanwhile, it does not
      /// resubscribe.
      /// </summary>
      private void UiOnAvailableHighlightingUpdateTick(object sender, EventArgs e)
         {
         t_AvailableHighlightingUpdate.Enabled = false;

         if (AvailableGrid != null && !m_AvailableHandleDestroyed)
            {
            lock (AvailableGrid)
               {
               // Add enabled states
               SetSelectorEnabling(AddLabel, AddButton, AvailableGrid.GetSelectedRowsCount());

               // Resubscribe to event handler
               AvailableGrid.SelectedRowsChanged += UiOnAvailableSelectedRowsChanged;
               }
            }
         }

      /// <summary>
      /// Stops any pending tick and blocks further debounce work until a grid is assigned again.
      /// </summary>
      private void UiOnAvailableHandleDestroyed(object sender, EventArgs e)
         {
         m_AvailableHandleDestroyed = true;
         t_AvailableHighlightingUpdate.Enabled = false;
         }

      private void UiOnAvailableReload(object sender, EventArgs e)
         {
         NotifyReload(ObjectSelectionListType.ObjectsAvailable);
         }

      private void UiOnSelectedJump(object sender, EventArgs e)
         {
         NotifyJumpToObject(SelectedGrid);
         }

      private void UiOnRemove(object sender, EventArgs e)
         {
         // Deselect objects
         DeselectObjects();
         }

      private void UiOnSelectedCurrentRowChanged(object sender, EventArgs e)
         {
         SetCurrentObject(ObjectSelectionListType.ObjectsSelected);
         }

      /// <summary>
      /// Dropping grid rows onto the selected grid adds them. This mirrors the available grid's
      /// drop handler.
      /// </summary>
      private void UiOnSelectedDragDrop(object sender, DragEventArgs e)
         {
         // Did we receive the data we wanted? If so, select objects
         if (e.Data.GetDataPresent(typeof(ULXceedDragItemType)))
            SelectObjects();
         }

      private void UiOnSelectedEnter(object sender, EventArgs e)
         {
         SetCurrentObject(ObjectSelectionListType.ObjectsSelected);
         }

      private void UiOnSelectedFirstVisibleRowChanged(object sender, EventArgs e)
         {
         if (m_Model.ObjectsSelected != null)
            m_Model.ObjectsSelected.FirstVisibleId = GetFirstOVisibleId(SelectedGrid);
         }

      /// <summary>
      /// Same debounce as the available grid. The tick continues in OnSelectedHighlightingUpdate,
      /// which subscribes the handler again.
      /// </summary>
      private void UiOnSelectedSelectedRowsChanged(object sender, EventArgs e)
         {
         if (SelectedGrid != null && !m_SelectedHandleDestroyed)
            {
            lock (SelectedGrid)
               SelectedGrid.SelectedRowsChanged -= UiOnSelectedSelectedRowsChanged;

            t_SelectedHighlightingUpdate.Enabled = true;
            }
         }

      private void OnSelectedHighlightingUpdateTick(object sender, EventArgs e)
         {
         t_SelectedHighlightingUpdate.Enabled = false;

         if (SelectedGrid != null && !m_SelectedHandleDestroyed)
            {
            lock (SelectedGrid)
               OnSelectedHighlightingUpdate(SelectedGrid.GetSelectedRowsCount());
            }
         }

      private void UiOnSelectedHandleDestroyed(object sender, EventArgs e)
         {
         m_SelectedHandleDestroyed = true;
         t_SelectedHighlightingUpdate.Enabled = false;
         }

      private void UiOnUpward(object sender, EventArgs e)
         {
         ChangeObjectPosition(ObjectPositionChange.Decrease);
         }

      private void UiOnDownward(object sender, EventArgs e)
         {
         ChangeObjectPosition(ObjectPositionChange.Increase);
         }

      /// <summary>
      /// Redraws from the model when activated. The finally block runs DirtyCheck and raises
      /// Updated even when the redraw throws, and the exception still propagates afterwards.
      /// </summary>
      private void UiOnModelUpdated(object sender, EventArgs e)
         {
         try
            {
            OnModelOrActivatedChanged(m_Model);
            }
         finally
            {
            DirtyCheck();
            NotifyUpdated();
            }
         }

      /// <summary>
      /// Clears the row selection before and after switching the source, so no selection from the
      /// old rows carries over. A null source also drops any data bindings. Exceptions are traced
      /// and swallowed, so a failed switch leaves the grid as it was at the point of failure.
      /// </summary>
      private static void SetGridSource(ULXceedGrid xcGrid, BindingSource source)
         {
         if (xcGrid != null)
            {
            try
               {
               xcGrid.ClearSelectedRows();
               xcGrid.DataSource = source;
               xcGrid.ClearSelectedRows();

               if (source == null)
                  xcGrid.DataBindings.Clear();
               }
            catch (Exception e)
               {
               SyvotoTrace.Tracer.TraceError($"{nameof(ObjectSelectorViewBase<TSortId, TId, TObjectContainer, TModel, TController>)}::{nameof(SetGridSource)}  Exception: {{0}}", e.ToString());
               }
            }
         }

      private TId GetFirstOVisibleId(ULXceedGrid xcGrid)
         {
         return xcGrid?.FirstVisibleRow == null ? default(TId) : ((DataRow)xcGrid.FirstVisibleRow).GetValueFromRow<TId>(GetIdFieldName());
         }

      private HashSet<TId> GetHighlightedIds(ULXceedGrid xcGrid)
         {
         // Collects the ids of the highlighted rows. Duplicates merge in the set, and a missing
         // grid gives an empty set.
         if (xcGrid?.SelectedRows != null)
            return new HashSet<TId>(xcGrid.SelectedRows.Cast<DataRow>()
                                          .Select(dataRow => dataRow.GetValueFromRow<TId>(GetIdFieldName())));

         return new HashSet<TId>();
         }

      private bool IsCurrentObjectHighlighted(ULXceedGrid xcGrid, HashSet<TId> highlightedIds)
         {
         if (xcGrid != null && highlightedIds != null)
            {
            // Requires a current row, because it is cast and read without a null check.
            var currentId = ((DataRow)xcGrid.CurrentRow).GetValueFromRow<TId>(GetIdFieldName());
            return highlightedIds.Contains(currentId);
            }

         return false;
         }

      private void NotifyJumpToObject(ULXceedGrid xcGrid)
         {
         var id = default(TId);
         // Uses the first highlighted row found; with no highlighted rows the id stays
         // default(TId).
         if ((xcGrid.GetSelectedRowsCount() > 0) && xcGrid.FindSelectedRow(out var xceedDataRow, xcGrid.SelectedRows))
            id = xceedDataRow.GetValueFromRow<TId>(GetIdFieldName());

         NotifyJumpToObject(m_Setup.ObjectType, id);
         }

      /// <summary>
      /// Counts only matter while the view is enabled. Example: 3 highlighted rows while enabled
      /// shows "3" and enables the button, while 0 rows or a disabled view clear the label and
      /// disable the button.
      /// </summary>
      private void SetSelectorEnabling(Label label, Button button, int count)
         {
         var available = Enabled && count > 0;

         var countText = available ? count.ToString() : string.Empty;

         label?.SetProperty(nameof(label.Text), countText);

         button?.SetProperty(nameof(button.Enabled), available);
         }

      private void UpdateHeader(ObjectSelectionListType objectListType, int count)
         {
         // Example: a count of 4 gives " (4)" and the header "X (4):". A count of 0 or less leaves
         // the count out.
         var countText = count > 0 ? string.Format(CountFormat, count) : string.Empty;

         switch (objectListType)
            {
            case ObjectSelectionListType.ObjectsAvailable:
               AvailableLabel.SetProperty(nameof(AvailableLabel.Text), string.Format(HeaderFormat, AvailableObjectDescription, countText));
               break;

            case ObjectSelectionListType.ObjectsSelected:
               SelectedLabel.SetProperty(nameof(SelectedLabel.Text), string.Format(HeaderFormat, SelectedObjectDescription, countText));
               break;

            default:
               throw new ArgumentOutOfRangeException($"{nameof(ObjectSelectorViewBase<TSortId, TId, TObjectContainer, TModel, TController>)}::{nameof(UpdateHeader)}  Type = {objectListType}");
            }
         }

      /// <summary>
      /// Moving up is pointless for the first object, so the button is enabled only when the single
      /// highlighted object is not first in the model's order.
      /// </summary>
      private bool GetUpwardButtonEnabling(int selectedRowsCount)
         {
         if (Enabled && IsSelectedObjectMoveable(selectedRowsCount, out var id))
            return !m_Model.ObjectsSelected.IsFirst(id);

         return false;
         }

      private bool GetDownwardButtonEnabling(int selectedRowsCount)
         {
         if (Enabled && IsSelectedObjectMoveable(selectedRowsCount, out var id))
            return !m_Model.ObjectsSelected.IsLast(id);

         return false;
         }

      /// <summary>
      /// A move needs exactly one highlighted row in the selected grid. With several rows, or none
      /// found, id stays default(TId) and the result is false.
      /// </summary>
      private bool IsSelectedObjectMoveable(int selectedRowsCount, out TId id)
         {
         id = default(TId);
         if ((selectedRowsCount == 1) && SelectedGrid.FindSelectedRow(out var xceedDataRow, SelectedGrid.SelectedRows))
            {
            id = xceedDataRow.GetValueFromRow<TId>(GetIdFieldName());

            return true;
            }

         return false;
         }

      /// <summary>
      /// Nothing happens before Setup has run. Each list gets its own part of the setup.
      /// </summary>
      private void SetupGrid(ObjectSelectionListType objectListType)
         {
         if (m_Setup != null)
            {
            switch (objectListType)
               {
               case ObjectSelectionListType.ObjectsAvailable:
                  AvailableGrid.SetupGrid(m_Setup.SetupAvailable);
                  break;

               case ObjectSelectionListType.ObjectsSelected:
                  SelectedGrid.SetupGrid(m_Setup.SetupSelected);
                  break;

               default:
                  throw new ArgumentOutOfRangeException($"{nameof(ObjectSelectorViewBase<TSortId, TId, TObjectContainer, TModel, TController>)}::{nameof(SetupGrid)}  Type = {objectListType}");
               }
            }
         }

      /// <summary>
      /// When active, headers show model counts, the grids are rebound if unbound, and the saved
      /// highlight, scroll and current row are restored, in that order, because UpdateView needs
      /// the rows bound. When inactive, headers show no counts and both grids are unbound.
      /// </summary>
      private void OnModelOrActivatedChanged(IObjectSelectorModelBase<TSortId, TId, TObjectContainer> model)
         {
         if (Activated)
            {
            UpdateHeader(ObjectSelectionListType.ObjectsAvailable, model.ObjectsAvailable.Count);
            UpdateHeader(ObjectSelectionListType.ObjectsSelected, model.ObjectsSelected.Count);

            Bind();
            UpdateView(AvailableGrid, model.ObjectsAvailable.HighlightedIds, model.ObjectsAvailable.FirstVisibleId,
               model.ObjectsAvailable.CurrentId);
            UpdateView(SelectedGrid, model.ObjectsSelected.HighlightedIds, model.ObjectsSelected.FirstVisibleId,
               model.ObjectsSelected.CurrentId);
            }
         else
            {
            UpdateHeader(ObjectSelectionListType.ObjectsAvailable, 0);
            UpdateHeader(ObjectSelectionListType.ObjectsSelected, 0);

            Unbind(ObjectSelectionListType.ObjectsAvailable | ObjectSelectionListType.ObjectsSelected);
            }
         }

      /// <summary>
      /// The action buttons are recalculated last because their state depends on Enabled as well as
      /// the selection counts.
      /// </summary>
      private void OnEnabledChanged()
         {
         SelectedJumpButton.SetProperty(nameof(SelectedJumpButton.Enabled), m_Enabled);
         SelectedGrid.SetProperty(nameof(SelectedGrid.Enabled), m_Enabled);
         AvailableJumpButton.SetProperty(nameof(AvailableJumpButton.Enabled), m_Enabled);
         AvailableGrid.SetProperty(nameof(AvailableGrid.Enabled), m_Enabled);
         AvailableReloadButton.SetProperty(nameof(AvailableReloadButton.Enabled), m_Enabled);

         SetButtonsEnabling();
         }

      private void OnImageChanged()
         {
         SelectedJumpButton.SetProperty(nameof(SelectedJumpButton.Image), m_Image);
         AvailableJumpButton.SetProperty(nameof(AvailableJumpButton.Image), m_Image);
         }

      /// <summary>
      /// Skipped while the base view is populating. When a grid is given, its current row's id goes
      /// to the controller. CurrentObjectChanged is raised even without a grid.
      /// </summary>
      private void SetCurrentObject(ULXceedGrid xcGrid, ObjectSelectionListType objectListType)
         {
         if (!IsPopulating)
            {
            if (xcGrid != null)
               {
               var currentObjectId = ((DataRow)xcGrid.CurrentRow).GetValueFromRow<TId>(GetIdFieldName());
               m_Controller.SetCurrentObject(currentObjectId, objectListType);
               }

            NotifyCurrentObjectChanged(objectListType);
            }
         }

      /// <summary>
      /// Skipped while populating. The highlighting is sent to the controller only when the grid's
      /// current row is among the highlighted rows, so a selection the current row is not part of
      /// is not recorded.
      /// </summary>
      private void SetHighlightedObjects(ULXceedGrid xcGrid, ObjectSelectionListType objectListType)
         {
         if (!IsPopulating)
            {
            var highlightedIds = GetHighlightedIds(xcGrid);
            if (IsCurrentObjectHighlighted(xcGrid, highlightedIds))
               m_Controller.HighlightObjects(highlightedIds, objectListType);
            }
         }

      /// <summary>
      /// The row is made current before the highlighting is read, because SetHighlightedObjects
      /// records only when the current row is highlighted.
      /// </summary>
      private void InitCurrentRow(ULXceedGrid xcGrid, ObjectSelectionListType objectListType, int rowIndex = 0)
         {
         var currentRow = xcGrid.GetRowFromIndex(rowIndex);
         xcGrid.SetCurrentRow(currentRow);

         SetHighlightedObjects(xcGrid, objectListType);
         }

      private void NotifyReload(ObjectSelectionListType objectListType)
         {
         Reload?.Invoke(this, new ReloadEventArgs(objectListType));
         }

      private void NotifyValidated(ObjectInfoValidationResult result)
         {
         Validated?.Invoke(this, new ValidationResultEventArgs(result));
         }

      #endregion
      }
   }
