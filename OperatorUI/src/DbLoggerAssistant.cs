/*
 * Sends audit events to the database logger singleton. Each call chooses between an untagged
 * overload and one that starts with the current user name. Nothing is stored here: the restriction
 * flag and the user are read from ArManager on every call, so a change of user or setting applies
 * to the next write.
 */
using System;
using System.Windows.Forms;
using ArGui;
using CallsFilterLib;

namespace OperatorUI
{
    /// <summary>
    /// Routes audit log writes and adds the signed-in user name only when access restriction is on.
    /// </summary>
    public class DbLoggerAssistant
    {
        /// <summary>
        /// Must run before any Write call, since every Write goes to the database logger.
        /// </summary>
        public static void Initialize(string _dbServiceHostName)
        {
            // The host name is passed through unchanged, with no check for null or empty here.
            DBLoggerLib.DALC.InitializeHost(_dbServiceHostName);
        }

        /// <summary>
        /// A call with only a type and a message binds here, not to the params overload below,
        /// because C# prefers the form without params.
        /// </summary>
        public static void Write(EnumDescriptors.EventType type, EnumDescriptors.MessageID message)
        {
            // When restriction is enabled this reads User.UserName, so a signed-in user must exist
            // by then; with restriction off, no user name is sent.
            if(!ArGui.ArManager.Instance.AccessRestrictionEnabled)
                DBLoggerLib.DBLogger.Instance.Write(type, message);
            else
                DBLoggerLib.DBLogger.Instance.Write(ArGui.ArManager.Instance.User.UserName, type, message);
        }

        /// <summary>
        /// Each overload below mirrors one logger overload, with the same split between anonymous
        /// and user-tagged writes.
        /// </summary>
        public static void Write(EnumDescriptors.EventType type, EnumDescriptors.MessageID message, params string[] parameters)
        {
            // Both branches pass the strings in the order given, so their positions must match the
            // message's placeholders, whatever the logger expects.
            if (!ArGui.ArManager.Instance.AccessRestrictionEnabled)
                DBLoggerLib.DBLogger.Instance.Write(type, message, parameters);
            else
                DBLoggerLib.DBLogger.Instance.Write(ArGui.ArManager.Instance.User.UserName, type, message, parameters);
        }

        /// <summary>
        /// An int call ID widens to long and binds here when no strings follow.
        /// </summary>
        public static void Write(EnumDescriptors.EventType type, EnumDescriptors.MessageID message, long _callId)
        {
            if (!ArGui.ArManager.Instance.AccessRestrictionEnabled)
                DBLoggerLib.DBLogger.Instance.Write(type, message, _callId);
            else
                DBLoggerLib.DBLogger.Instance.Write(ArGui.ArManager.Instance.User.UserName, type, message,
                                                    _callId);
        }

        public static void Write(EnumDescriptors.EventType type, EnumDescriptors.MessageID message, long _callId,
                                 params string[] parameters)
        {
            // The call ID comes before the strings in both branches, which keeps the same argument
            // order as the logger overloads.
            if (!ArGui.ArManager.Instance.AccessRestrictionEnabled)
                DBLoggerLib.DBLogger.Instance.Write(type, message, _callId, parameters);
            else
                DBLoggerLib.DBLogger.Instance.Write(ArGui.ArManager.Instance.User.UserName, type, message,
                                                    _callId, parameters);
        }


        public static void Write(EnumDescriptors.EventType type, EnumDescriptors.MessageID message, Guid _uid,
                                 params string[] parameters)
        {
            // The Guid and the strings are passed on in the same order, whether or not a user name
            // is added in front.
            if (!ArGui.ArManager.Instance.AccessRestrictionEnabled)
                DBLoggerLib.DBLogger.Instance.Write(type, message, _uid, parameters);
            else
                DBLoggerLib.DBLogger.Instance.Write(ArGui.ArManager.Instance.User.UserName, type, message,
                                                    _uid, parameters);
        }

        public static void Write(EnumDescriptors.EventType type, EnumDescriptors.MessageID message, Guid _uid, long _id, params string[] parameters)
        {
            // The Guid comes first and the long ID second in both branches, so swapping them here
            // would attach the IDs to the wrong logger arguments.
            if(!ArGui.ArManager.Instance.AccessRestrictionEnabled)
                DBLoggerLib.DBLogger.Instance.Write(type, message, _uid, _id, parameters);
            else
                DBLoggerLib.DBLogger.Instance.Write(ArGui.ArManager.Instance.User.UserName, type, message,
                                                    _uid, _id, parameters);
        }

        public static void Write(EnumDescriptors.EventType type, EnumDescriptors.MessageID message, Guid _uid, long _id)
        {
            // This is the same as the overload above, without strings; a call with a Guid and a
            // long but no extra arguments binds here.
            if (!ArGui.ArManager.Instance.AccessRestrictionEnabled)
                DBLoggerLib.DBLogger.Instance.Write(type, message, _uid, _id);
            else
                DBLoggerLib.DBLogger.Instance.Write(ArGui.ArManager.Instance.User.UserName, type, message,
                                                    _uid, _id);
        }
    }
}
