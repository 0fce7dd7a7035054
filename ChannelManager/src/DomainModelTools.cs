/*
 * Turns domain operators and groups into screen objects. An operator's screen carries one group
 * screen for each entry in its Groups, so building an operator screen also builds every group
 * screen. Both methods return null for a null input instead of throwing.
 */
using System.Linq;
using ChannelManager.Properties;
using DomainModel;

namespace ChannelManager
{
    public static class DomainModelTools
    {
        /// <summary>
        /// Получить экран оператора
        /// </summary>
        /// <param name="_operator">Оператор</param>
        /// <returns>Экран</returns>
        public static ScreenOperator GetScreen(this Operator _operator)
        {
            ScreenOperator retVal = null;

            if (_operator != null)
            {
                retVal = new ScreenOperator(_operator);

                // A group link whose Group is null yields a null entry in this array, because the
                // group overload returns null for it.
                retVal.Groups = _operator.Groups
                    .Select(x => x.Group.GetScreen())
                    .ToArray();
            }

            return retVal;
        }

        /// <summary>
        /// Получить экран группы
        /// </summary>
        /// <param name="_group">Группа оператора</param>
        /// <returns>Экран</returns>
        public static ScreenGroup GetScreen(this Group _group)
        {
            ScreenGroup retVal = null;

            if (_group != null)
            {
                retVal = new ScreenGroup(_group);
            }

            return retVal;
        }
    }
}
