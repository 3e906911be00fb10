/*
 * Total arming switch and asterisk number; unlike its siblings, neither value is nullable.
 */
namespace Syvoto.UniLock.Server.ULServer._2_BusinessLayer.WebAPI.Models.DtoInterfaces.ControlpointDTOs {
	public interface ITotalArmingDto {

        byte AsteriskNumber { get; set; }
		bool Enabled { get; set; }
	}
}
