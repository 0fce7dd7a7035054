using System.Data;
using System.Linq;
using DataClient;
using Xunit;

namespace ChannelManager.Tests
{
    /// <summary>
    /// The data layer under ChannelManager: its Data Armour commands as Tools.ToDataCommand hands them to the DataService.
    /// </summary>
    public class DataLayerTests
    {
        // Job: the plain query of every station runs as text through ToDataCommand and gives the stations db/
        // holds, the same the stations model loads through its procedure.
        [Fact]
        public void GetStationsQuery_RunsThroughToDataCommand()
        {
            using (var client = DataServiceClient.Create())
            {
                DataTable stations = client.ExecuteQuery(new GetStationsQuery().ToDataCommand()).Tables[0];

                Assert.Equal(ChannelsDalc.Instance.GetStationsModel().Select(x => x.Id.ToString()).OrderBy(x => x),
                    stations.Rows.Cast<DataRow>().Select(x => x["Id"].ToString()).OrderBy(x => x));
            }
        }
    }
}
