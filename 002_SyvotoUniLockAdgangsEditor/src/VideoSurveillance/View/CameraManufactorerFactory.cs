/*
 * Picks the view-side factory for a video manufacturer and pairs it with the shared view container
 * and the matching surveillance factory from VideoSurveillanceFactory, so both sides use the same
 * manufacturer.
 */
using System;

using Syvoto.UniLock.Common.Types.DataContracts.Enums;

using Syvoto.UniLock.UniLockVideo;

namespace Syvoto.UniLock.AdgangsEditor.VideoSurveillance.View
{   
  internal static class CameraManufactorerFactory
  {
    public static ICameraManufactorerMVCFactory GetFactory(VideoManufacturer manufacturer, VideoServerViewContainer videoServerViews)
    {
      switch (manufacturer)
      {
        case VideoManufacturer.Milestone:
          return new MVCFactoryMilestone(videoServerViews, VideoSurveillanceFactory.GetFactory(manufacturer));
        case VideoManufacturer.Onvif:
          return new MVCFactoryOnvif(videoServerViews, VideoSurveillanceFactory.GetFactory(manufacturer));
        default:
          // Any manufacturer other than Milestone or Onvif throws, and the message carries the
          // unmatched value.
          throw new ArgumentOutOfRangeException(string.Format("CameraManufactorerFactory::GetFactory  Manufacturer = {0}", manufacturer));
      }
    }
  }
}
