/*
 * Bundles what an object selector needs: an object type, two grid setups (SetupAvailable and
 * SetupSelected) and an optional image. The three-argument constructor chains to the four-argument
 * one with a null image, and every value stays settable afterwards.
 */
using System.Drawing;
using Syvoto.UniLock.Common.Types.DataContracts.Enums;
using Syvoto.UniLock.Common.UnilockControls.XceedGrid.Setup;

namespace Syvoto.UniLock.AdgangsEditor.Controls.ObjectSelector {
    public class ObjectSelectorSetup : IObjectSelectorSetup {
        public ObjectSelectorSetup(UniLockObjectType objectType, ULXceedGridSetup setupAvailable, ULXceedGridSetup setupSelected)
            : this(objectType, setupAvailable, setupSelected, null) { }

        public ObjectSelectorSetup(UniLockObjectType objectType, ULXceedGridSetup setupAvailable, ULXceedGridSetup setupSelected, Image image) {
            ObjectType = objectType;
            SetupAvailable = setupAvailable;
            SetupSelected = setupSelected;
            Image = image;
        }

        public UniLockObjectType ObjectType { get; set; }

        public ULXceedGridSetup SetupAvailable { get; set; }

        public ULXceedGridSetup SetupSelected { get; set; }

        public Image Image { get; set; }
    }
}
