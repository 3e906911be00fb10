/*
 * Finds ONVIF video servers on the local network by WS-Discovery, checks that each one answers a
 * device request, and hands back the ones the user ticks as VideoServerOnvif objects. When the
 * form is shown it builds a one-second timer and calls Search, which resets the grid and state and
 * starts an asynchronous UDP probe lasting SEARCH_TIME seconds. Each match that carries scopes
 * becomes an OnvifItem plus a grid row. When the probe ends, a background task tests each item's
 * listen URLs in turn and writes an IP or a failure text into the row's Host cell. Ticked rows
 * then become servers exposed through OnvifVideoServers.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.ServiceModel.Discovery;
using System.Text.RegularExpressions;
using System.Threading.Tasks;
using System.Web;
using System.Windows.Forms;
using System.Xml;
using Syvoto.SharedLibrary;
using Syvoto.SharedLibrary.Diagnostics;
using Syvoto.SharedLibrary.Exceptions;
using Syvoto.SharedLibrary.Formatting;
using Syvoto.SharedLibrary.Net;
using Syvoto.SharedLibrary.Tracing;
using Syvoto.SharedLibrary.TypeExtensions;
using Syvoto.UniLock.AdgangsEditor.Properties;
using Syvoto.UniLock.Common.Types.VideoSurveillance;
using Syvoto.UniLock.Common.UnilockControls.XceedGrid;
using Syvoto.UniLock.Common.UnilockControls.XceedGrid.Columns;
using Syvoto.UniLock.Common.UnilockControls.XceedGrid.DataCells.Template;
using Syvoto.UniLock.Common.UnilockControls.XceedGrid.DataCells.Value;
using Syvoto.UniLock.Common.UnilockControls.XceedGrid.DataRows.Value;
using Syvoto.UniLock.Common.UnilockControls.XceedGrid.DataRows.Template;
using Syvoto.UniLock.Common.UnilockControls.XceedGrid.Setup;
using Syvoto.UniLock.DalvaZo.Onvif;
using DeviceIO = Syvoto.VideoSurveillance.Onvif.DeviceIO;

namespace Syvoto.UniLock.AdgangsEditor.VideoSurveillance.View
{
    public partial class SearchOnvif : _UIBaseWithMinimumSize
    {
        /// <summary>
        /// Seconds for two things at once: the discovery Duration and the number of timer ticks the
        /// search bar needs to fill (100 / 5 = 20 per tick).
        /// </summary>
        private const int SEARCH_TIME = 5;
        private DiscoveryClient m_DiscoveryClient;
        /// <summary>
        /// Recreated by each Search; the progress handler appends to it and the completion handler
        /// reads it by index, so it pairs one-to-one with grid rows by ID.
        /// </summary>
        private List<OnvifItem> m_OnvifItems;
        private Timer m_SearchTimer;
        /// <summary>
        /// Stays null until CreateChoosenVideoServers runs, so callers reading OnvifVideoServers
        /// after Cancel get null rather than an empty list.
        /// </summary>
        private List<VideoServerOnvif> m_OnvifVideoServers;
        public SearchOnvif()
        {
            this.InitializeComponent();
            this.SetupGrid();
        }

        public List<VideoServerOnvif> OnvifVideoServers
        {
            get { return m_OnvifVideoServers; }
        }

        private void CancelClick(object sender, EventArgs e)
        {
            this.Close();
        }

        private void CreateChoosenVideoServers(object sender, EventArgs e)
        {
            m_OnvifVideoServers = new List<VideoServerOnvif>();
            for (int i = 0; i < OnvifDevices.DataRows.Count; ++i)
            {
                if ((bool)OnvifDevices.DataRows[i].Cells[0].Value)
                {
                    string name = string.Format("{0}-{1}", OnvifDevices.DataRows[i].Cells[2].Value, ((string)OnvifDevices.DataRows[i].Cells[3].Value).GetIP(false));
                    var loginInfo = new VideoServerLoginOnvif((string)OnvifDevices.DataRows[i].Cells[3].Value, string.Empty, string.Empty);
                    loginInfo.ManufacturID = ((string)OnvifDevices.DataRows[i].Cells[3].Value).GetIP(false).GetMACAddressFromIP();
                    var server = new VideoServerOnvif(loginInfo, name);
                    if (server.LoginInfo.ServerAddress != string.Empty && loginInfo.ManufacturID != string.Empty)
                    {
                        m_OnvifVideoServers.Add(server);
                    }
                }
            }

            // The button's DialogResult is OK in the designer, so the dialog closes with OK
            // whether or not any server was kept.
            Close();
        }

        /// <summary>
        /// Shuts down the discovery client before closing so a running probe does not keep raising
        /// events into a closing form.
        /// </summary>
        protected override void OnClosing(CancelEventArgs e)
        {
            this.CloseDiscoveryClient();
            base.OnClosing(e);
        }

        private void SearchClick(object sender, EventArgs e)
        {
            this.Search();
        }

        /// <summary>
        /// Matches without scopes are ignored. A camera seen again through either listen URI is
        /// skipped by CameraAlreadyFound, so a repeated probe answer adds no second row.
        /// </summary>
        private void DiscoveryClientFindProgressChanged(object sender, FindProgressChangedEventArgs e)
        {
            if (e.EndpointDiscoveryMetadata.Scopes.Any())
            {
                Task.Factory.StartNew(() =>
                {
                    try
                    {
                        SafeInvoker.Call(() =>
                        {
                            // The duplicate check, the list add and the row add sit in one
                            // delegate, so they happen together for each match.
                            if (!CameraAlreadyFound(e))
                            {
                                var onvifDeviceName = GetCameraName(e.EndpointDiscoveryMetadata);

                                // The endpoint address path is the item ID and also the row key
                                // passed to AddOnvifItem, which is how UpdateOnvifDevice later
                                // finds the row. URL1 is empty when only one listen URI is
                                // announced.
                                m_OnvifItems.Add(new OnvifItem(e.EndpointDiscoveryMetadata.Address.Uri.AbsolutePath, onvifDeviceName, e.EndpointDiscoveryMetadata.ListenUris[0].AbsoluteUri, e.EndpointDiscoveryMetadata.ListenUris.Count > 1 ? e.EndpointDiscoveryMetadata.ListenUris[1].AbsoluteUri : string.Empty));
                                // The Host cell starts with a pending text and is overwritten
                                // during validation.
                                AddOnvifItem(Resources.Security_Camera_icon16, onvifDeviceName, e.EndpointDiscoveryMetadata.Address.Uri.AbsolutePath, "Validering - Afventer", OnvifDevices);
                            }
                        }, this);

                    }
                    catch (Exception exception)
                    {
                        SyvotoTrace.Tracer.TraceError(exception.ToString().GetMethodInfo());
                    }
                });
            }
        }

        /// <summary>
        /// Stops the search progress, then waits two seconds on the thread that raised the event
        /// before the background validation task starts.
        /// </summary>
        private void DiscoveryClientFindCompleted(object sender, FindCompletedEventArgs e)
        {
            SafeInvoker.Call(() =>
            {
                this.m_SearchTimer.Stop();
                this.lbSearch.Text = "Søgning afsluttet";
                this.pbSearchStatus.Value = this.pbSearchStatus.Maximum;
                this.pbSearchDone.Visible = true;
                this.lbValidate.Text = "Validerer URL";
            }, this);

            System.Threading.Thread.Sleep(2000);
            Task.Factory.StartNew(() =>
            {
                try
                {
                    // The count is captured once, so matches that arrive after this point are not
                    // validated in this run.
                    int count = this.m_OnvifItems.Count;
                    // Splits the bar into count + 1 equal steps; one is added now and one per
                    // item. Example: 3 items give 100 / 4 = 25, ending at 100. With 6 items, 100 /
                    // 7 = 14 gives 98, and the final assignment below fills the gap. With no items
                    // the step is 100 and the loop does not run.
                    var progressbarStepValue = this.pbValidateStatus.Maximum / (count + 1);
                    SafeInvoker.Call(() =>
                    {
                        this.pbValidateStatus.Value += progressbarStepValue;
                    }, this);
                    for (int i = 0; i < count; ++i)
                    {
                        var item = m_OnvifItems[i];
                        this.UpdateOnvifDevice(item, "Validering - Igang");
                        SafeInvoker.Call(() =>
                        {
                            this.pbValidateStatus.Value += progressbarStepValue;
                            // URL0 is tried first and URL1 only if that fails. When both fail, the
                            // row keeps URL0's IP in a failure text and its checkbox is locked.
                            if (this.TestDeviceUrl(item.URL0))
                            {
                                this.UpdateOnvifDevice(item, item.URL0);
                            }
                            else if (this.TestDeviceUrl(item.URL1))
                            {
                                this.UpdateOnvifDevice(item, item.URL1);
                            }
                            else
                            {
                                this.UpdateOnvifDevice(item, item.URL0, false);
                            }
                        }, this);
                        // Pauses one second between devices, so validation takes at least one
                        // second per item.
                        System.Threading.Thread.Sleep(1000);
                    }
                    SafeInvoker.Call(() =>
                    {
                        this.pbValidateStatus.Value = this.pbValidateStatus.Maximum;
                        this.lbValidate.Text = "Validering afsluttet";
                        // Search and create stay disabled from Search until this point, so the
                        // user cannot start a new search or create servers mid-validation.
                        btSearch.Enabled = btCreateChoosen.Enabled = pbValidateDone.Visible = true;
                    }, this);

                }
                catch (Exception exception)
                {
                    SyvotoTrace.Tracer.TraceError(exception.ToString().GetMethodInfo());
                }
            });

        }

        /// <summary>
        /// Ticks once per second while the probe runs. After SEARCH_TIME ticks of 20 each the bar
        /// reaches 100, and the Value &lt; Maximum guard stops any further growth.
        /// </summary>
        private void SearchTimerTick(object sender, EventArgs e)
        {
            SafeInvoker.Call(() =>
            {
                try
                {
                    int stepValue = (this.pbSearchStatus.Maximum / SEARCH_TIME);
                    if (this.pbSearchStatus.Value < this.pbSearchStatus.Maximum)
                    {
                        this.pbSearchStatus.Value += stepValue;
                    }
                }
                catch (Exception exception)
                {
                    SyvotoTrace.Tracer.TraceError(exception.ToString().GetMethodInfo());
                }
            }, this);

        }

        private void SearchOnvifShown(object sender, EventArgs e)
        {
            // The timer is built here rather than in the constructor, so Search must not run
            // before the form is shown.
            this.m_SearchTimer = new Timer();
            this.m_SearchTimer.Interval = 1000;
            this.m_SearchTimer.Tick += this.SearchTimerTick;
            this.pbValidateStatus.Maximum = this.pbSearchStatus.Maximum = 100;
            this.Search();
        }

        /// <summary>
        /// Closes the inner channel before the client itself and then clears the field, so a second
        /// call does nothing. Errors are traced rather than thrown so closing the form cannot fail
        /// here.
        /// </summary>
        private void CloseDiscoveryClient()
        {
            try
            {
                if (this.m_DiscoveryClient != null)
                {
                    this.m_DiscoveryClient.InnerChannel.Close();
                    this.m_DiscoveryClient.Close();
                    this.m_DiscoveryClient = null;
                }
            }
            catch (Exception e)
            {
                SyvotoTrace.Tracer.TraceError(e.ToString().GetMethodInfo());
            }
        }

        /// <summary>
        /// Compares IPs rather than full URIs, so the same device announced on another port or path
        /// still counts as found. Returns true on the first matching stored item.
        /// </summary>
        private bool CameraAlreadyFound(FindProgressChangedEventArgs e)
        {
            bool alreadyFound = false;
            foreach (var item in this.m_OnvifItems)
            {
                var URL0 = item.URL0.GetIP(false);
                var URL1 = item.URL1.GetIP(false);
                // The four comparisons use | rather than ||. A camera counts as already found when
                // either of its first two listen URIs resolves to the same IP as either stored URL;
                // the second URI counts only when the camera announces one.
                if (string.Compare(e.EndpointDiscoveryMetadata.ListenUris[0].AbsoluteUri.GetIP(false), URL0) == 0 |
                    string.Compare(e.EndpointDiscoveryMetadata.ListenUris[0].AbsoluteUri.GetIP(false), URL1) == 0 |
                    (e.EndpointDiscoveryMetadata.ListenUris.Count > 1 && string.Compare(e.EndpointDiscoveryMetadata.ListenUris[1].AbsoluteUri.GetIP(false), URL0) == 0) |
                    (e.EndpointDiscoveryMetadata.ListenUris.Count > 1 && string.Compare(e.EndpointDiscoveryMetadata.ListenUris[1].AbsoluteUri.GetIP(false), URL1) == 0))
                {
                    alreadyFound = true;
                    break;
                }
            }

            return alreadyFound;
        }

        /// <summary>
        /// Finds the grid row whose checkbox cell Tag equals the item ID and rewrites its Host
        /// cell. A valid URL stores only its IP, which CreateChoosenVideoServers later reads back
        /// as the server address.
        /// </summary>
        private void UpdateOnvifDevice(OnvifItem item, string url, bool validUrl = true)
        {
            foreach (Xceed.Grid.DataRow row in this.OnvifDevices.DataRows)
            {
                if ((string)row.Cells[0].Tag == item.ID)
                {
                    if (validUrl)
                    {
                        row.Cells[3].Value = url.GetIP(false);
                    }
                    else
                    {
                        // The out overload fills ipValue even though its bool result is ignored,
                        // so the failure text shows whatever IP part could be taken from the URL.
                        url.GetIP(false, out string ipValue);
                        // Locking the checkbox keeps unvalidated devices from being ticked; a row
                        // already ticked stays ticked.
                        row.Cells[0].ReadOnly = true;
                        row.Cells[3].Value = string.Format("Kunne ikke validere: {0}", ipValue);
                    }
                }
            }
        }

        /// <summary>
        /// A URL passes only when its IP can be parsed, it is not link-local, and an
        /// unauthenticated GetSystemDateAndTime call returns a response. For a link-local address
        /// no call is made, so response stays null and the finally block turns the result false.
        /// </summary>
        private bool TestDeviceUrl(string url, bool showValidInfo = true)
        {
            string ipValue;
            DeviceIO.GetSystemDateAndTimeResponse response = null;
            bool result = url.GetIP(false, out ipValue);

            if (showValidInfo)
            {
                SafeInvoker.Call(() =>
               {
                   this.lbValidate.Text = string.Format("Validerer URL: {0}", ipValue);
               }, this);
            }

            //her sker tjekket for om IP/URL kan bruges
            if (result)
            {
                try
                {
                    if (!this.SelfAssignedIp(url))
                    {
                        // The service address is built from the bare IP, so any port or path in
                        // the announced URL is not used for this test.
                        response = HandlerOnvif<DeviceIO.Device>.GetChannelWithoutCredentials(HandlerOnvif.GetDeviceServiceAddress(HandlerOnvif.GetHttpAddress(ipValue)), 2).GetSystemDateAndTime(new DeviceIO.GetSystemDateAndTimeRequest());
                    }
                }
                catch (Exception ex)
                {
                    SyvotoTrace.Tracer.TraceError(ex.ToString().GetMethodInfo());
                    result = false;
                }
                finally
                {
                    if (response == null)
                    {
                        result = false;
                    }
                }
            }
            return result;
        }

        private bool SelfAssignedIp(string url)
        {
            var result = false;
            //return true if Self-Assigned IP addresses are found
            if (url.IndexOf("169.254") >= 0)
            {
                result = true;
            }

            return result;
        }

        /// <summary>
        /// Takes the first scope that matches the name pattern, URL-decodes its last segment and
        /// turns underscores into spaces. Example: ".../name/Front_Door%20Cam" becomes "Front Door
        /// Cam". Returns an empty string when no scope matches.
        /// </summary>
        private string GetCameraName(EndpointDiscoveryMetadata endpointData)
        {
            string cameraName = string.Empty;
            foreach (var item in endpointData.Scopes)
            {
                if (Regex.IsMatch(item.AbsoluteUri, @"onvif://www.onvif.org/name/"))
                {
                    cameraName = item.Segments.Last();
                    cameraName = HttpUtility.UrlDecode(cameraName);
                    cameraName = cameraName.Replace('_', ' ');
                    break;
                }
            }

            return cameraName;
        }

        private void Search()
        {
            // Clears cached MAC lookups so a new search does not reuse addresses from an earlier
            // one.
            GetMACFromIP.ResetDevicesList();
            m_OnvifItems = new List<OnvifItem>();
            OnvifDevices.DataRows.Clear();
            this.pbValidateStatus.Value = pbSearchStatus.Value = 0;
            this.pbValidateDone.Visible = this.pbSearchDone.Visible = false;
            this.lbSearch.Text = "Status: Søger efter Onvif videoservere";
            this.lbValidate.Text = string.Empty;
            btSearch.Enabled = btCreateChoosen.Enabled = false;
            // Requires SearchOnvifShown to have created the timer first.
            this.m_SearchTimer.Start();
            Task.Factory.StartNew(() =>
            {
                try
                {
                    var endPoint = new UdpDiscoveryEndpoint(DiscoveryVersion.WSDiscoveryApril2005);
                    this.m_DiscoveryClient = new DiscoveryClient(endPoint);
                    this.m_DiscoveryClient.FindProgressChanged += this.DiscoveryClientFindProgressChanged;
                    this.m_DiscoveryClient.FindCompleted += this.DiscoveryClientFindCompleted;
                    FindCriteria criteria = new FindCriteria();
                    criteria.Duration = TimeSpan.FromSeconds(SEARCH_TIME);
                    // Adds a single contract type name made of one space to the find criteria.
                    criteria.ContractTypeNames.Add(new XmlQualifiedName(" "));
                    // FindAsync returns at once; results arrive through the two handlers
                    // subscribed above. The catch only covers setting up the probe, and a failure
                    // there leaves the buttons disabled.
                    this.m_DiscoveryClient.FindAsync(criteria);
                }
                catch (Exception e)
                {
                    SyvotoTrace.Tracer.TraceError(e.ToString().GetMethodInfo());
                    ShowMessageBox("Der opstod en fejl i forbindelse med søgning efter Onvif videoservere.", null, MessageBoxButtons.OK, MessageBoxIcon.Hand, UException.Get(e));
                }
            });
        }

        /// <summary>
        /// The value array must follow the column order from GetOnvifDevicesGrid: unticked
        /// checkbox, icon, name, host text. manufacturId is the row key that UpdateOnvifDevice
        /// matches against the checkbox cell Tag.
        /// </summary>
        private void AddOnvifItem(Image rowImage, string originalName, string manufacturId, string hostUrl, ULXceedGrid grid)
        {
            try
            {
                var checkBox = false;

                var dynamicValues = new DataRowValues(new DataCellValues[]
                {
                    new DataCellValues(
                        manufacturId,
                        new object[] { checkBox, rowImage , originalName, hostUrl})
                });

                grid.CreateAndAddRow(dynamicValues);
            }
            catch (Exception exception)
            {
                SyvotoTrace.Tracer.TraceError(exception.ToString().GetMethodInfo());
            }
        }

        private void SetupGrid()
        {
            this.SetupGrid(this.OnvifDevices, this.GetOnvifDevicesGrid());
        }

        /// <summary>
        /// Four columns whose order fixes the cell indices used elsewhere: 0 checkbox "Opret", 1
        /// icon, 2 "Navn", 3 "Host".
        /// </summary>
        private ULXceedGridSetup GetOnvifDevicesGrid()
        {
            IULXceedColumnFactory columnFactory = new ULXceedColumnFactory();
            var columns = new List<ULXceedColumn>
            {
                columnFactory.GetCheckBoxColumn("CheckBox", "Opret", 50),
                columnFactory.GetIconColumn("TypeIcon", -1),
                columnFactory.GetTextColumn("TypeName", "Navn", Xceed.Grid.SortDirection.None, ColumnSizeType.Relative, 50, 50, -1),
                columnFactory.GetTextColumn("ObjectName", "Host", Xceed.Grid.SortDirection.None, ColumnSizeType.Adjusted, 0, 50, -1)
            };

            var dataCellTemplates = new List<IDataCellTemplate>();
            foreach (var column in columns)
            {
                // Only the checkbox column gets an editable, centred cell template; the others use
                // the default template.
                if (column.FieldName == "CheckBox")
                { dataCellTemplates.Add(new EditableDataCellTemplate() { FieldName = column.FieldName, HorizontalAlignment = Xceed.Grid.HorizontalAlignment.Center }); }
                else
                { dataCellTemplates.Add(new DefaultDataCellTemplate() { FieldName = column.FieldName }); }
            }

            var template = DataRowTemplateFactory.Get(dataCellTemplates, true);

            var setup = new ULXceedGridSetup(columns, template, true)
            {
                ReadOnly = false,
                AllowCellNavigation = true
            };
            return setup;
        }

        /// <summary>
        /// Copies the setup onto the grid, allows one selected row at a time, hides the group-by
        /// header and locks the column header against resizing, reordering and sorting.
        /// </summary>
        private void SetupGrid(ULXceedGrid gridControl, ULXceedGridSetup setup)
        {
            gridControl.ReadOnly = setup.ReadOnly;
            gridControl.AllowCellNavigation = setup.AllowCellNavigation;
            gridControl.DataRowTemplate = setup.DataRowTemplate;
            gridControl.InitColumnSetups(setup.UniLockColumns, setup.CreateColumnsManually, setup.NotSpecifiedColumnsVisible);

            gridControl.SelectionMode = SelectionMode.One;

            foreach (Xceed.Grid.Row row in gridControl.FixedHeaderRows)
            {
                if (row is Xceed.Grid.GroupByRow)
                {
                    row.Visible = false;
                }

                if (row is Xceed.Grid.ColumnManagerRow)
                {
                    (row as Xceed.Grid.ColumnManagerRow).AllowColumnResize = false;
                    (row as Xceed.Grid.ColumnManagerRow).AllowColumnReorder = false;
                    (row as Xceed.Grid.ColumnManagerRow).VerticalAlignment = Xceed.Grid.VerticalAlignment.Center;
                    (row as Xceed.Grid.ColumnManagerRow).Height = 21;
                    (row as Xceed.Grid.ColumnManagerRow).AllowSort = false;
                    foreach (var cell in (row as Xceed.Grid.ColumnManagerRow).Cells)
                    {
                        (cell as Xceed.Grid.ColumnManagerCell).VerticalAlignment = Xceed.Grid.VerticalAlignment.Center;
                    }
                }
            }
        }

        /// <summary>
        /// One discovered device: ID is the endpoint address path, and URL0/URL1 are its first two
        /// listen URIs, with URL1 empty when only one was announced.
        /// </summary>
        private class OnvifItem
        {
            public string ID { get; private set; }
            public string Name { get; private set; }
            public string URL0 { get; private set; }
            public string URL1 { get; private set; }

            public OnvifItem(string id, string name, string url0, string url1)
            {
                this.ID = id;
                this.Name = name;
                this.URL0 = url0;
                this.URL1 = url1;
            }
        }
    }
}
