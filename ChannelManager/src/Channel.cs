using System;
using System.Linq;

namespace ChannelManager
{
    using Common.Data;

    using DomainModel;

    using RemoteGatewayInterface;

    using NetUIResources;

    /// <summary>
    /// Binds the generic active channel to SoundBlock sources so callers need not repeat the type
    /// argument.
    /// </summary>
    public class SbActiveChannel : ActiveChannel<SourceSB>
    {
        public SbActiveChannel(SourceSB _source)
            : base(_source)
        {
        }
    }

    /// <summary>
    ///     Screen GROUP definition
    /// </summary>
    public class ScreenGroup
    {
        /// <summary>
        ///     Group id
        /// </summary>
        public Guid Id { get; set; }

        /// <summary>
        ///     Group name
        /// </summary>
        public string Name { get; set; }

        /// <summary>
        ///     Empty group
        /// </summary>
        private static ScreenGroup m_void = new ScreenGroup { Id = Guid.Empty, Name = string.Empty };

        /// <summary>
        ///     Empty group getter
        /// </summary>
        public static ScreenGroup Void
        {
            get
            {
                // One shared instance is returned on every call, so a caller that sets Id or Name
                // on it changes the Void seen by everyone else.
                return m_void;
            }
        }

        /// <summary>
        ///     Initializes an empty group
        /// </summary>
        public ScreenGroup()
        {
        }

        /// <summary>
        ///     Initializes member by the domain model group
        /// </summary>
        /// <exception cref="System.ArgumentNullException">Source group is null</exception>
        /// <param name="_group"></param>
        public ScreenGroup(Group _group)
        {
            // A null group throws rather than yielding an empty group; use Void when an empty
            // group is wanted.
            if (_group != null)
            {
                Id = _group.Id;
                Name = _group.Name;
            }
            else
            {
                throw new ArgumentNullException("_group");
            }
        }

        /// <summary>
        ///     Implementation of object comparison by value
        /// </summary>
        /// <param name="obj"></param>
        /// <returns></returns>
        public override bool Equals(object obj)
        {
            var other = obj as ScreenGroup;
            var ret = other != null;

            if (ret)
            {
                // Two groups are equal only when both Id and Name match, so a renamed group with
                // the same Id counts as a different group.
                ret = this.Id == other.Id && this.Name == other.Name;
            }

            return ret;
        }

        /// <summary>
        ///     Creates hash code
        /// </summary>
        /// <returns></returns>
        public override int GetHashCode()
        {
            // Throws NullReferenceException when Name is null, which the parameterless constructor
            // allows; the Void instance uses an empty string for this reason.
            return this.Id.GetHashCode() ^ this.Name.GetHashCode();
        }

        /// <summary>
        ///     Create debug string
        /// </summary>
        /// <returns></returns>
        public override string ToString()
        {
            return string.Format(
                "Group: Id='{0}', Name='{1}'",
                this.Id,
                this.Name);
        }
    }

    /// <summary>
    ///     Screen LABEL definition
    /// </summary>
    public class ScreenLabel
    {
        /// <summary>
        ///     Label id
        /// </summary>
        public Guid Id { get; set; }

        /// <summary>
        ///     Label name
        /// </summary>
        public string Name { get; set; }

        /// <summary>
        /// Label to string
        /// </summary>
        /// <returns></returns>
        public override string ToString()
        {
            return string.Format("Id: {0}, Name {1}",Id,Name);
        }
    }

    /// <summary>
    ///     Screen OPERATOR definition
    /// </summary>
    public class ScreenOperator
    {
        /// <summary>
        ///     Operator id
        /// </summary>
        public Guid Id { get; set; }

        /// <summary>
        ///     Operator name
        /// </summary>
        public string Name { get; set; }

        /// <summary>
        ///     Operator groups
        /// </summary>
        public ScreenGroup[] Groups
        {
            get
            {
                // The array is created on first read, so Groups never returns null even after
                // being set to null.
                return m_groups ?? (m_groups = new ScreenGroup[0]);
            }

            set
            {
                m_groups = value;
            }
        }

        /// <summary>
        ///     Operator groups
        /// </summary>
        private ScreenGroup[] m_groups = null;

        /// <summary>
        ///     Empty operator
        /// </summary>
        public static ScreenOperator Void
        {
            get
            {
                // Unlike ScreenGroup.Void, a new instance is built on every call, so changing one
                // does not affect the next.
                return new ScreenOperator { Id = Guid.Empty, Name = string.Empty };
            }
        }

        /// <summary>
        ///     Initializes an empty operator
        /// </summary>
        public ScreenOperator()
        {
        }

        /// <summary>
        ///     Initializes instance by SDK (DataClientLib) operator
        /// </summary>
        /// <exception cref="System.ArgumentNullException">Source operator is null</exception>
        /// <param name="_operator"></param>
        public ScreenOperator(Operator _operator)
        {
            if (_operator != null)
            {
                this.Id = _operator.Id;
                this.Name = _operator.Name;
                // Groups are copied into screen groups here; any null Group inside the source list
                // makes the ScreenGroup constructor throw.
                this.m_groups =
                    _operator.Groups.Select(
                        x => new ScreenGroup(x.Group)).ToArray();
            }
            else
            {
                throw new ArgumentNullException("_operator");
            }
        }

        /// <summary>
        ///     Implementation of object comparison by value
        /// </summary>
        /// <param name="obj"></param>
        /// <returns></returns>
        public override bool Equals(object obj)
        {
            var other = obj as ScreenOperator;
            var ret = other != null;

            if (ret)
            {
                // Groups are not part of equality, so two operators with the same Id and Name but
                // different group lists compare equal.
                ret = this.Id == other.Id && this.Name == other.Name;
            }

            return ret;
        }

        /// <summary>
        ///     Creates hash code
        /// </summary>
        /// <returns></returns>
        public override int GetHashCode()
        {
            // Throws NullReferenceException when Name is null.
            return this.Id.GetHashCode() ^ this.Name.GetHashCode();
        }

        /// <summary>
        ///     Create debug string
        /// </summary>
        /// <returns></returns>
        public override string ToString()
        {
            return string.Format(
                "Operator: Id='{0}', Name='{1}'",
                this.Id,
                this.Name);
        }
    }


    /// <summary>
    ///     Represents the station model on the client Side 
    /// </summary>
    public class ScreenStation
    {
        /// <summary>
        ///     Unique identifier of the station
        /// </summary>
        public Guid Id { get; set; }

        /// <summary>
        ///     Name of the station
        /// </summary>
        public string Name { get; set; }

        /// <summary>
        ///     Station modules
        /// </summary>
        public StationModules Modules { get; set; }



        /// <summary>
        ///     Initializes the station
        /// </summary>
        /// <exception cref="System.ArgumentNullException">
        ///     station source model
        /// </exception>
        /// <param name="_station"></param>
        public ScreenStation(Station _station)
        {
            if (_station != null)
            {
                this.Id = _station.Id;
                this.Name = _station.Name;
                this.Modules = _station.Modules;
            }
            else
            {
                // The parameter name passed here does not match the constructor argument, so it
                // will appear in the exception message as given.
                throw new ArgumentNullException("_gateway");
            }
        }

        /// <summary>
        ///     Compares all members 
        /// </summary>
        /// <param name="obj"></param>
        /// <returns></returns>
        public override bool Equals(object obj)
        {
            var other = obj as ScreenStation;
            var ret = other != null;

            if (ret)
            {

                // Modules is compared with ==, so whether this is by value or by reference depends
                // on how StationModules defines equality.
                ret = this.Id == other.Id && this.Name == other.Name
                    && this.Modules == other.Modules;


            }

            return ret;
        }

        /// <summary>
        ///     Hash code
        /// </summary>
        /// <returns></returns>
        public override int GetHashCode()
        {
            // Throws NullReferenceException if Name or Modules is null.
            return this.Id.GetHashCode() ^ this.Name.GetHashCode()
                    ^ this.Modules.GetHashCode();
        }

        /// <summary>
        ///     String representation
        /// </summary>
        /// <returns></returns>
        public override string ToString()
        {
            return ToStringer.ExtractString(this);
        }


    }
}
