/*
 * Lazily creates one shared IndexedNamesStore on the first request, seeds it with an empty name,
 * and returns that same instance on every later call.
 */
using PropertyGridUtils;

namespace SoundBlock
{
    public class CodecNamesStore
    {
        private static IndexedNamesStore _IndexedNamesStore;

        internal static IndexedNamesStore GetIndexedNamesStore()
        {
            if( _IndexedNamesStore == null ) {
                _IndexedNamesStore = new IndexedNamesStore();
                // The empty entry is added once, before any caller receives the store.
                _IndexedNamesStore.AddName( "" );
            }
            return _IndexedNamesStore;
        }
    }
}
