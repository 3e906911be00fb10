/*
 * Binds one picture element of an ID card design to this control's inputs. The constructor sets
 * defaults and wires handlers. Update copies a dbIDCardPicture into the controls, and FillDbObject
 * copies the controls back. Each user edit ends in the base class's UcCardObjectChanged. Update
 * and the setup code set m_Updating for their duration, and each field's value is also copied into
 * its Tag.
 */
using System;
using System.Windows.Forms;
using Syvoto.UniLock.Common.CommonClassLib.ServiceClients;
using Syvoto.UniLock.Common.Types;
using Syvoto.UniLock.Common.Types.DataContracts.DAO;
using Syvoto.UniLock.Common.Types.DataContracts.Enums;

namespace Syvoto.UniLock.AdgangsEditor.IDCardDesign
{
    public partial class UCPicture : UCBase
    {
        public UCPicture()
        {
            InitializeComponent();
            InitializeUcPicture();
        }

        private void InitializeUcPicture()
        {
            try
            {
                m_Updating = true;

                // Puts the picture group 10 pixels below the location group, so it follows
                // gbLocation's size rather than the designer's fixed point.
                gbPicture.Location = new System.Drawing.Point(gbLocation.Location.X, gbLocation.Location.Y + gbLocation.Height + 10);
                // An assignment yields its assigned value, so each control and its Tag receive the
                // same default, here 30.
                nudXPos.Tag = nudXPos.Value = 30;
                nudYPos.Tag = nudYPos.Value = 30;
                nudWidth.Tag = nudWidth.Value = 300;
                nudHeight.Tag = nudHeight.Value = 400;
                tbFileNamePath.Tag = tbFileNamePath.Text = string.Empty;
                rbFromFile.Tag = rbFromFile.Checked = false;
                rbPicture.Tag = rbPicture.Checked = true;
                rbSquare.Tag = rbSquare.Checked = true;
                rbEllipse.Tag = rbEllipse.Checked = false;
                tbTransparency.Tag = tbTransparency.Value = 0;

                btFileNamePath.Click += SetPicturePath;
                rbFromFile.CheckedChanged += RbCheckedChanged;
                rbPicture.CheckedChanged += RbCheckedChanged;
                // Only rbSquare is wired: it shares gbForm with rbEllipse, so checking either one
                // unchecks rbSquare or checks it, and rbSquare's event fires both ways.
                rbSquare.CheckedChanged += UcCardObjectChanged;
                // The trackbar's range is 0 to 255. ValueChanged fires only on a real change, so
                // setting the same value leaves the percent label untouched.
                tbTransparency.ValueChanged += TransparencyChangedEvent;
            }
            finally
            {
                m_Updating = false;
            }
        }

        private void TransparencyChangedEvent(object Sender, EventArgs E)
        {
            lbTransperentProcent.Text = TransparencyChanged(Sender, E);
            UcCardObjectChanged(Sender, E);
        }

        private void SetPicturePath(object sender, EventArgs e)
        {
            // Opens the image picker at the current path. The field changes only when the dialog
            // returns OK, so cancelling leaves the element as it was.
            ViewPictures viewPictures = new ViewPictures(ULServiceClient.UniqueInstance.Data)
            {
                SearchFolderType = FolderType.ID_CARD_IMAGE_DIR,
                InitialFilename = tbFileNamePath.Text,
                ImageSizeMode = PictureBoxSizeMode.Zoom
            };

            if (viewPictures.ShowDialog(this) == DialogResult.OK)
            {
                tbFileNamePath.Text = viewPictures.FileAndPathname;
                UcCardObjectChanged(sender, e);
            }
        }

        /// <summary>
        /// Both picture-source radios share this handler, so one switch runs it twice, once for the
        /// button that unchecks and once for the one that checks.
        /// </summary>
        private void RbCheckedChanged(object Sender, EventArgs E)
        {
            // The file controls are usable only while "from file" is selected.
            tbFileNamePath.Enabled = btFileNamePath.Enabled = lbFileName.Enabled = rbFromFile.Checked;
            UcCardObjectChanged(Sender, E);
        }

        /// <summary>
        /// Any ShapeEnum other than Square or Ellipse leaves the radios unchanged. With IncludeTag,
        /// both Tags are refreshed either way.
        /// </summary>
        private void SetPictureShape(ShapeEnum Shape, bool IncludeTag)
        {
            if (Shape == ShapeEnum.Square)
            {
                rbSquare.Checked = true;
            }
            else if (Shape == ShapeEnum.Ellipse)
            {
                rbEllipse.Checked = true;
            }
            if (IncludeTag)
            {
                rbSquare.Tag = rbSquare.Checked;
                rbEllipse.Tag = rbEllipse.Checked;
            }
        }

        private ShapeEnum GetPictureShape()
        {
            // Falls back to Square if neither radio is checked.
            ShapeEnum shapeSquare = ShapeEnum.Square;

            if (rbSquare.Checked) shapeSquare = ShapeEnum.Square;
            else if (rbEllipse.Checked) shapeSquare = ShapeEnum.Ellipse;

            return shapeSquare;
        }

        public void FillDbObject(dbIDCardElement CardElement)
        {
            // Elements that are not pictures are left untouched. PicturePath is cleared unless the
            // source is a file.
            if (CardElement is dbIDCardPicture)
            {
                (CardElement as dbIDCardPicture).Active = cbActive.Checked;
                (CardElement as dbIDCardPicture).ObjXPos = (int)nudXPos.Value;
                (CardElement as dbIDCardPicture).ObjYPos = (int)nudYPos.Value;
                (CardElement as dbIDCardPicture).ObjWidth = (int)nudWidth.Value;
                (CardElement as dbIDCardPicture).ObjHeight = (int)nudHeight.Value;
                (CardElement as dbIDCardPicture).FromFile = rbFromFile.Checked;
                (CardElement as dbIDCardPicture).PicturePath = rbFromFile.Checked ? tbFileNamePath.Text : string.Empty;
                (CardElement as dbIDCardPicture).Shape = GetPictureShape();
                (CardElement as dbIDCardPicture).Transparency = tbTransparency.Value;
            }
        }

        public override void Update(dbIDCardElement UpdateObject, bool IncludeTag)
        {
            m_Updating = true;
            try
            {
                // Setting these controls fires their change handlers while m_Updating is true. The
                // finally block clears the flag even if a setter throws. A Transparency outside 0
                // to 255 makes the trackbar throw.
                if((UpdateObject as dbIDCardPicture) != null)
                {
                    base.Update(UpdateObject as dbIDCardPicture, IncludeTag);

                    rbPicture.Checked = !(UpdateObject as dbIDCardPicture).FromFile;
                    rbFromFile.Checked = (UpdateObject as dbIDCardPicture).FromFile;
                    tbFileNamePath.Text = (UpdateObject as dbIDCardPicture).FromFile ? (UpdateObject as dbIDCardPicture).PicturePath : string.Empty;
                    SetPictureShape((UpdateObject as dbIDCardPicture).Shape, IncludeTag);
                    tbTransparency.Value = (UpdateObject as dbIDCardPicture).Transparency;

                    if (IncludeTag)
                    {
                        rbPicture.Tag = rbPicture.Checked;
                        rbFromFile.Tag = rbFromFile.Checked;
                        tbFileNamePath.Tag = tbFileNamePath.Text;
                        tbTransparency.Tag = tbTransparency.Value;
                    }
                }
            }
            finally
            {
                m_Updating = false;
            }
        }
    }
}
