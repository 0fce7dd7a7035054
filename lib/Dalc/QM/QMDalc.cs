using System.Data;
using DataClient;
using DataService;

namespace Dalc.QM
{
    /// <summary>
    /// Контроль качества (база [QM])
    /// </summary>
    public class QMDalc : BasicDalc<QMDalc>
    {
        private QMDalc()
        {
        }

        /// <summary>
        /// Установлен ли контроль качества: есть ли его база
        /// </summary>
        public bool IsQMInstalled()
        {
            using (DataServiceClient serviceClient = DataServiceClient.Create())
            {
                var command = new DataCommand
                {
                    CommandText = "SELECT COUNT(*) FROM [information_schema].[SCHEMATA] WHERE [SCHEMA_NAME] = @name",
                    CommandType = CommandType.Text
                };
                command.Parameters.AddWithValue("@name", "QM");
                DataSet ds = serviceClient.ExecuteQuery(command);
                return System.Convert.ToInt32(ds.Tables[0].Rows[0][0]) > 0;
            }
        }
    }
}
