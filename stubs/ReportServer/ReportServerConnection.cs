// Stand-in for the report server that a ReportConfig names (server name, instance, port, project, report, user and
// password). There is no report server here: a connection keeps what it was given and opens a report as a plain
// document holding the report's address and the parameters it was run with, which the reports browser shows.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;

namespace ReportServer
{
    /// <summary>A report as the server hands it back: its address, title and the parameters it was run with.</summary>
    public class ReportDocument
    {
        public string Address { get; internal set; }
        public string Title { get; internal set; }
        public IDictionary<string, string> Parameters { get; internal set; }

        /// <summary>The document as text: title, address, then one "name = value" line per parameter.</summary>
        public string ToText()
        {
            var sb = new StringBuilder();
            sb.AppendLine(Title).AppendLine(Address);
            foreach (var p in Parameters.OrderBy(x => x.Key))
                sb.AppendFormat("{0} = {1}", p.Key, p.Value).AppendLine();
            return sb.ToString();
        }
    }

    /// <summary>A session on one report server.</summary>
    public class ReportServerConnection
    {
        public string ServerName { get; private set; }
        public string InstanceName { get; private set; }
        public int Port { get; private set; }
        public string UserName { get; private set; }

        public ReportServerConnection(string _serverName, string _instanceName, int _port, string _userName, string _password)
        {
            ServerName = _serverName;
            InstanceName = _instanceName;
            Port = _port;
            UserName = _userName;
        }

        /// <summary>Address of a report: http://server:port[/instance]/project/report.</summary>
        public string GetReportAddress(string _projectName, string _reportName)
        {
            string instance = string.IsNullOrEmpty(InstanceName) ? "" : "/" + Uri.EscapeDataString(InstanceName);
            return string.Format("http://{0}:{1}{2}/{3}/{4}", ServerName, Port, instance,
                                 Uri.EscapeDataString(_projectName ?? ""), Uri.EscapeDataString(_reportName ?? ""));
        }

        /// <summary>Runs a report of a project with the given parameters.</summary>
        public ReportDocument OpenReport(string _projectName, string _reportName, string _title, IDictionary<string, string> _parameters)
        {
            return new ReportDocument
                       {
                           Address = GetReportAddress(_projectName, _reportName),
                           Title = string.IsNullOrEmpty(_title) ? _reportName : _title,
                           Parameters = new Dictionary<string, string>(_parameters ?? new Dictionary<string, string>())
                       };
        }
    }
}
