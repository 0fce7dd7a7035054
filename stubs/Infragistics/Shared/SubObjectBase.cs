// Stand-in for Infragistics.Shared.SubObjectBase: the base of the objects that carry a Tag and a key.
namespace Infragistics.Shared
{
    public abstract class SubObjectBase
    {
        public object Tag { get; set; }
    }

    public abstract class KeyedSubObjectBase : SubObjectBase
    {
        public string Key { get; set; }
    }
}
