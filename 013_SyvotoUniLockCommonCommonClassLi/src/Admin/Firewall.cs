/*
 * Builds a list of firewall rules and makes sure each one exists and is persisted in the Windows
 * firewall. With no arguments it uses the default web-server TCP port rule plus the RTSP player
 * TCP and UDP application rules. Otherwise each argument holding a boxed Int32 becomes a TCP port
 * rule, and any other argument is skipped with a warning. Each rule is handled separately, so a
 * rule that fails is traced and the others still run, and nothing is returned to the caller.
 */
namespace Syvoto.UniLock.Common.CommonClassLib.Admin {
  using System;
  using System.Collections.Generic;
  using Syvoto.General.Management.Security;
  using Syvoto.UniLock.Common.CommonClassLib.Security;
  using Syvoto.UniLock.Common.Types.DataContracts.Enums;
  using Syvoto.SharedLibrary.Tracing;

  public class Firewall {
    /// <summary>
    /// Arguments arrive as objects, so only boxed Int32 values count as ports; for example, passing
    /// 8080 and "443" opens 8080 only.
    /// </summary>
    public static void OpenFirewallPorts(params Object[] portNumbers) {
      var firewallRules = new List<IFirewallRule>();
      if (portNumbers.Length == 0) {
        firewallRules.Add(ULDefaultFirewallRules.GetDefaultPortRule(ULServiceType.ServiceWebServerName, IPTransport.TCP));
        firewallRules.Add(ULDefaultFirewallRules.DefaultAppRule_RtspPlayer_Tcp);
        firewallRules.Add(ULDefaultFirewallRules.DefaultAppRule_RtspPlayer_Udp);
      }
      else {
        SyvotoTrace.Tracer.TraceInformation("UACFirewall::DoTask  Checking for webserver firewall rules");

        var firewalPorts = GetFirewalPorts(portNumbers);
        foreach (var firewallPort in firewalPorts) {
          firewallRules.Add(ULDefaultFirewallRules.GetDefaultPortRule(@"Webserver", firewallPort, IPTransport.TCP));
        }
      }

      foreach (var firewallRule in firewallRules) {
        OpenFirewallRule(firewallRule);
      }
    }

    private static IEnumerable<Int32> GetFirewalPorts(IEnumerable<Object> taskArguments) {
      var firewalPorts = new List<Int32>();

      foreach (var taskArgument in taskArguments) {
        try {
          // An unboxing cast succeeds only for a boxed Int32, so a long, a short or a string
          // throws and ends up in the catch below.
          var firewallPort = (Int32)taskArgument;
          firewalPorts.Add(firewallPort);
        }
        catch (Exception ex) {
          SyvotoTrace.Tracer.TraceWarning("UACFirewall::GetFirewalPorts  Exception  {0}  Unable to get firewall port from  {1}", ex.Message, taskArgument.ToString());
        }
      }

      return firewalPorts;
    }

    private static void OpenFirewallRule(IFirewallRule firewallRule) {
      Boolean result;

      try {
        IWindowsFirewall windowsFirewall;

        var errorCode = FW_ERROR_CODE.SUCCESS;
        // When the firewall cannot be opened, no rule is touched and errorCode keeps its SUCCESS
        // start value.
        if (SecFactory.OpenFirewall(out windowsFirewall)) {
          RuleConfiguration ruleConfiguration;

          windowsFirewall.IsRuleEnabled(firewallRule, out ruleConfiguration);
          // A missing rule is added and an unpersisted rule is persisted; any other configuration
          // leaves the rule as it is.
          switch (ruleConfiguration) {
            case RuleConfiguration.NoRule:
              errorCode = windowsFirewall.AddRule(firewallRule);
              break;
            case RuleConfiguration.NotPersisted:
              errorCode = windowsFirewall.PersistRuleToDefaultPolicy(firewallRule);
              break;
          }
        }
        result = errorCode == FW_ERROR_CODE.SUCCESS;
      }
      catch (Exception ex) {
        SyvotoTrace.Tracer.TraceError("UACFirewall::OpenFirewallRule  Exception  {0}", ex.ToString());
        result = false;
      }

      // The outcome is only written to the trace.
      SyvotoTrace.Tracer.TraceInformation("UACFirewall::OpenFirewallRule  Result={0}", result);
    }
  }
}
