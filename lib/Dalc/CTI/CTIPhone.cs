/*
 * Maps [dbo].[Phone] rows to CTIPhone objects and keeps the phone row of a sound-card channel in
 * step with its number. GetPhones reads every phone, sorted by number, and marks the ones no
 * active operator uses. RegisterChannelPhone runs an update and then a conditional insert, both
 * keyed by the channel number written as text in [Address].
 */
using System;
using System.Linq;
using DataService;

namespace Dalc
{
    /// <summary>
    /// Телефон ([dbo].[Phone]): адрес (у канала звуковой платы - номер канала) и его номер
    /// </summary>
    [Serializable]
    public partial class CTIPhone
    {
        public Guid ID;
        public string PhoneNumber { get; set; }
        public string PhoneAddress { get; set; }

        public override string ToString()
        {
            return PhoneNumber;
        }
    }

    public partial class CTIDALC
    {
        /// <summary>
        /// Все телефоны
        /// </summary>
        public CTIPhone[] GetPhones()
        {
            // CanDelete is true only when no operator with IsDeleted = 0 points at the phone, so
            // operators that are already deleted do not block it.
            var command = new DataCommand { CommandText = "SELECT [Id], [Number], [Address], [OperatorAddress], " +
                "NOT EXISTS (SELECT 1 FROM [dbo].[Operator] o WHERE o.[PhoneId] = p.[Id] AND o.[IsDeleted] = 0) AS [CanDelete] FROM [dbo].[Phone] p ORDER BY [Number]" };
            return CTIDALC.Query(command).Select(x => new CTIPhone
                {
                    ID = CTIDALC.ToGuid(x["Id"]),
                    PhoneNumber = x["Number"] as string,
                    PhoneAddress = x["Address"] as string,
                    OperatorAddress = x["OperatorAddress"] as string,
                    bCanDelete = Convert.ToBoolean(x["CanDelete"])
                }).ToArray();
        }
    }

    public partial class SourceDALC
    {
        /// <summary>
        /// Номер телефона канала: у телефона с адресом - номером канала, новый телефон, если его нет;
        /// пустой номер не регистрируется (у телефона канала номера нет)
        /// </summary>
        public void RegisterChannelPhone(int _channelId, string _number)
        {
            // Runs first so that an existing channel phone gets the new number. NULLIF turns an
            // empty _number into NULL, so an empty number clears the stored one.
            var update = new DataCommand { CommandText = "UPDATE [dbo].[Phone] SET [Number] = NULLIF(@number, '') WHERE [Address] = @address" };
            update.Parameters.AddWithValue("@number", _number);
            update.Parameters.AddWithValue("@address", _channelId.ToString());
            // The returned rows are ignored, because only the side effect matters.
            CTIDALC.Query(update);

            // Inserts only when no phone has this address and the number is not empty. For
            // example, channel 7 with number "100" and no row for address "7" gets one new row
            // with a fresh Guid, and a second call only updates it.
            var insert = new DataCommand
            {
                CommandText = "INSERT INTO [dbo].[Phone] ([Id], [Address], [Number]) SELECT @id, @address, @number " +
                              "WHERE @number <> '' AND NOT EXISTS (SELECT 1 FROM [dbo].[Phone] WHERE [Address] = @address)"
            };
            insert.Parameters.AddWithValue("@id", Guid.NewGuid());
            insert.Parameters.AddWithValue("@address", _channelId.ToString());
            insert.Parameters.AddWithValue("@number", _number);
            CTIDALC.Query(insert);
        }
    }
}
