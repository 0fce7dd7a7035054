/*
 * Reads and saves the set of colored call labels and removes labels from calls. GetLabels maps
 * rows to CallLabel objects and fills LocalizedName. UpdateLabels calls GetLabels to find which
 * stored labels to remove, then upserts the given array so that array order becomes OrderNumber.
 * Every method opens its own DataServiceClient and sends plain text commands, so the steps do not
 * run in one shared transaction. Callers reach the class through
 * BasicDalc<CallLabelDALC>.Instance, which can call the private constructor.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using DataClient;
using DataService;
using NetUIResources;

namespace Dalc
{
    /// <summary>
    /// Доступ к цветным пометкам вызовов ([dbo].[CallLabel]) и к пометкам в [dbo].[Calls]
    /// </summary>
    public class CallLabelDALC : BasicDalc<CallLabelDALC>
    {
        /// <summary>
        /// Private so the single instance comes only from BasicDalc's Instance, which creates it
        /// through reflection.
        /// </summary>
        private CallLabelDALC()
        {
        }

        /// <summary>
        /// Все пометки; имена локализуемых пометок - из ресурсов
        /// </summary>
        public CallLabel[] GetLabels()
        {
            using (DataServiceClient serviceClient = DataServiceClient.Create())
            {
                var command = new DataCommand
                {
                    CommandText = "SELECT [ID], [Name], [BackColor], [ForeColor], [CanDelete], [IsLocalizable] FROM [dbo].[CallLabel] ORDER BY [OrderNumber], [Name]",
                    CommandType = CommandType.Text
                };
                DataSet ds = serviceClient.ExecuteQuery(command);
                return ds.Tables[0].Rows.Cast<DataRow>().Select(x =>
                    {
                        // The ID column is used as is when it is already a Guid; any other value
                        // is parsed from its string form, and text that is not a Guid throws
                        // FormatException.
                        var label = new CallLabel
                        {
                            ID = x["ID"] is Guid ? (Guid)x["ID"] : new Guid(x["ID"].ToString()),
                            Name = (string)x["Name"],
                            BackColor = Convert.ToInt32(x["BackColor"]),
                            ForeColor = Convert.ToInt32(x["ForeColor"]),
                            bCanDelete = Convert.ToBoolean(x["CanDelete"]),
                            bIsLocalizable = Convert.ToBoolean(x["IsLocalizable"])
                        };
                        // For localizable labels, Name is passed as the key to
                        // ResStringLoader.LoadString; otherwise the stored name is shown
                        // unchanged.
                        label.LocalizedName = label.bIsLocalizable ? ResStringLoader.LoadString(label.Name) : label.Name;
                        return label;
                    }).ToArray();
            }
        }

        /// <summary>
        /// Сохраняет набор пометок: пометки не из набора удаляются (у вызовов пометка снимается), остальные
        /// добавляются или обновляются в порядке набора
        /// </summary>
        public void UpdateLabels(CallLabel[] _labels)
        {
            using (DataServiceClient serviceClient = DataServiceClient.Create())
            {
                // These are the IDs in the incoming array. A stored label is removed only if its
                // ID is missing here and its CanDelete flag is set, so labels that cannot be
                // deleted stay even when the array leaves them out.
                var kept = new HashSet<Guid>(_labels.Select(x => x.ID));
                foreach (var old in GetLabels().Where(x => !kept.Contains(x.ID) && x.bCanDelete))
                {
                    // Calls that point at the label are cleared first in the same batch, so no
                    // call keeps the LabelID of a deleted row.
                    var delete = new DataCommand
                    {
                        CommandText = "UPDATE [dbo].[Calls] SET [LabelID] = NULL WHERE [LabelID] = @id; " +
                                      "DELETE FROM [dbo].[CallLabel] WHERE [ID] = @id",
                        CommandType = CommandType.Text
                    };
                    delete.Parameters.AddWithValue("@id", old.ID);
                    serviceClient.ExecuteNonQuery(delete);
                }
                // Array position becomes OrderNumber. For [A, B, C], A gets 0 and C gets 2, and
                // GetLabels returns them in that order. If an ID appears twice, its later position
                // wins.
                for (int i = 0; i < _labels.Length; i++)
                {
                    var label = _labels[i];
                    var command = new DataCommand
                    {
                        CommandText = "UPDATE [dbo].[CallLabel] SET [Name] = @name, [BackColor] = @back, [ForeColor] = @fore, [OrderNumber] = @order WHERE [ID] = @id",
                        CommandType = CommandType.Text
                    };
                    command.Parameters.AddWithValue("@id", label.ID);
                    // Localizable labels keep their resource key in Name; for all other labels the
                    // text in LocalizedName is saved as the name.
                    command.Parameters.AddWithValue("@name", label.bIsLocalizable ? label.Name : label.LocalizedName);
                    command.Parameters.AddWithValue("@back", label.BackColor);
                    command.Parameters.AddWithValue("@fore", label.ForeColor);
                    command.Parameters.AddWithValue("@order", i);
                    // If no rows were updated, the ID is new, so the same command and parameters
                    // are run again as an INSERT. New labels are always deletable and not
                    // localizable.
                    if (serviceClient.ExecuteNonQuery(command) == 0)
                    {
                        command.CommandText = "INSERT INTO [dbo].[CallLabel] ([ID], [Name], [BackColor], [ForeColor], [OrderNumber], [CanDelete], [IsLocalizable]) " +
                                              "VALUES (@id, @name, @back, @fore, @order, 1, 0)";
                        serviceClient.ExecuteNonQuery(command);
                    }
                }
            }
        }

        /// <summary>
        /// Снимает пометку с вызова
        /// </summary>
        public void ClearCallsLabelID(CallBase _call)
        {
            using (DataServiceClient serviceClient = DataServiceClient.Create())
            {
                var command = new DataCommand
                {
                    CommandText = "UPDATE [dbo].[Calls] SET [LabelID] = NULL WHERE [CallID] = @callID",
                    CommandType = CommandType.Text
                };
                // Only this call's row changes; the label itself stays in CallLabel.
                command.Parameters.AddWithValue("@callID", _call.CallID);
                serviceClient.ExecuteNonQuery(command);
            }
        }
    }
}
