/*
 * Models a player request as a command kind paired with an untyped argument, with value equality
 * so commands can be compared or hashed.
 */
using System;
using System.Windows.Forms;

namespace UVUControl {
	enum PlayerCmdType {
		Cmd_Open,
		Cmd_Close,
		Cmd_Play,
		Cmd_Stop,
		Cmd_Pause,
		Cmd_TimePosition,
		Cmd_TimeCurrent,
		Cmd_Next,
		Cmd_Prev,
		Cmd_AudioSettings
	}

	class PlayerCommand {

		#region Properties

		public object Argument { get; set; }

		public PlayerCmdType CmdType { get; set; }

		#endregion  // Properties

		#region Constructor

		public PlayerCommand(PlayerCmdType type, object arg) {
			this.CmdType = type;
			this.Argument = arg;
		}

		#endregion

		#region Methods
		
		/// <summary>
		/// Commands are equal when their kinds match and Argument is the same reference, because ==
		/// on object compares references; any other object falls back to base equality.
		/// </summary>
		public override bool Equals(object obj) {
			if( obj is PlayerCommand ) {
				PlayerCommand e = (PlayerCommand) obj;
				return this.CmdType == e.CmdType
					&& this.Argument == e.Argument;
			}
			return base.Equals(obj);
		}

		/// <summary>
		/// ORs the kind's hash with the argument's hash, using 0 for a null argument.
		/// </summary>
		public override int GetHashCode() {
			return this.CmdType.GetHashCode()
				| (this.Argument!=null ? this.Argument.GetHashCode() : 0);
		}

		#endregion
	}
}
