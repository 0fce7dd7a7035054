// CTIDALC (lib/Dalc/CTI) has no UpdateOperatorMailAddress, which the score card's mail (019 FormCard) calls; it stands
// here as an extension until CTIDALC gets the member (then this file goes).
using System;
using System.Data;
using DataClient;
using DataService;

namespace Dalc
{
    public static class CTIDALCOperatorMail
    {
        /// <summary>
        /// Запоминает адрес почты оператора
        /// </summary>
        public static void UpdateOperatorMailAddress(this CTIDALC _dalc, Guid _operatorId, string _mailAddress)
        {
            using (DataServiceClient serviceClient = DataServiceClient.Create())
            {
                var command = new DataCommand
                {
                    CommandText = "UPDATE [dbo].[Operator] SET [MailAddress] = @mail WHERE [Id] = @id",
                    CommandType = CommandType.Text
                };
                command.Parameters.AddWithValue("@mail", _mailAddress);
                command.Parameters.AddWithValue("@id", _operatorId.ToString());
                serviceClient.ExecuteNonQuery(command);
            }
        }
    }
}
