/*
 * Converts a command from one data layer into the command type of another. It copies the text, the
 * command type and each parameter's name, direction and value.
 */
using System;
using DataArmour;
using DataService;

namespace ChannelManager
{
    public static class Tools
    {
        #region  static methods

        /// <summary>
        /// Called as an extension method, so a null command fails on its first member access.
        /// Parameters are added in the order the source dictionary's Values enumerate.
        /// </summary>
        public static DataService.DataCommand ToDataCommand(this DataArmour.BaseCommand _command)
        {
            var dataCommand = new DataService.DataCommand()
            {
                CommandText = _command.CommandText,
                CommandType = _command.Type,
            };

            foreach (var par in _command.Parameters.Values)
            {
                dataCommand.Parameters.Add(new DataService.DataCommandParameter()
                                                        {
                                                            Name = par.ParameterName,
                                                            Direction = par.Direction,
                                                            Value = par.Value,
                                                        });
            }

            return dataCommand;
        }

        #endregion
    }
}
