/*
 * Builds, for each card type, a table that pairs the RegFunc values that card accepts with a
 * FuncGroups category. Each static factory makes a new RegFuncMaps and fills its single dictionary
 * with Add calls. CreateMapH537 is the one factory that builds on another: it takes the
 * CreateMapH199 result, removes three entries and adds eight more. No instance is cached or
 * shared, so every call returns its own independent dictionary. Because Dictionary.Add throws on a
 * repeated key, each RegFunc may appear at most once per factory.
 */
using System.Collections.Generic;

namespace ManagedRdata
{
    /// <summary>
    /// Holds one lookup table of RegFunc to FuncGroups for a card type. The constructor is private,
    /// so an instance can only come from the static Create* factories below. The key set tells
    /// which functions a map contains, and the value gives each function's group. The factories
    /// differ only in which keys they add and in one group choice: G4_VOLTAGE is used only for
    /// REG_HWL_VOLTAGE, in the Analog, H219D and H433H465 maps.
    /// </summary>
    internal sealed class RegFuncMaps
    {
        /// <summary>
        /// The readonly modifier only stops the field from being pointed at another dictionary; the
        /// dictionary's contents can still change through Add and Remove. CreateMapH537 relies on
        /// this when it edits the H199 result. Since each factory builds a new instance, such edits
        /// never reach another map. Reading with the indexer throws KeyNotFoundException for a
        /// RegFunc that was not added, while ContainsKey or TryGetValue return false instead.
        /// Dictionary does not promise an enumeration order, so code walking this map must not
        /// depend on the order of the Add calls.
        /// </summary>
        internal readonly Dictionary<RegFunc, FuncGroups> m_Map = new Dictionary<RegFunc, FuncGroups>();

        /// <summary>
        /// Private and empty, so it leaves m_Map as the empty dictionary from the field
        /// initializer. Every factory starts from that empty state, or from the result of another
        /// factory.
        /// </summary>
        private RegFuncMaps() { }

        /// <summary>
        /// Derives its map from the H199 map instead of repeating the list. Starting from the 62
        /// entries of CreateMapH199, it removes 3 and adds 8, giving 67 entries. Any later change
        /// to CreateMapH199 therefore also changes this map, unless the key involved is one of
        /// those removed here.
        /// </summary>
        internal static RegFuncMaps CreateMapH537()
        {
            // This call returns a new instance, so the removals and additions below cannot affect
            // any map that another CreateMapH199 call returns.
            RegFuncMaps map = CreateMapH199();

            // убираем параметры, определяющие метод звонка (коммутация) из перечня вводимых
            // параметров.

            map.m_Map.Remove(RegFunc.REG_LINE_CONNECT_TYPE);
            // Dictionary.Remove returns false rather than throwing when the key is absent, so
            // these removals stay harmless even if CreateMapH199 stops adding one of these keys.
            // The result of Remove is ignored here.
            map.m_Map.Remove(RegFunc.REG_LINE_CONNECT_PHONE);
            map.m_Map.Remove(RegFunc.REG_LINE_CONNECT_SELECTOR);

            // Диагностические параметры, которые нужно получать "вслепую" через дескриптор.
            map.m_Map.Add(RegFunc.REG_R0, FuncGroups.G3);
            // None of these eight keys is added by CreateMapH199, which is why the Add calls
            // succeed. If CreateMapH199 ever adds one of them, this method will throw
            // ArgumentException unless that key is first removed above. All eight entries go into
            // group G3.
            map.m_Map.Add(RegFunc.REG_R1, FuncGroups.G3);
            map.m_Map.Add(RegFunc.REG_R2, FuncGroups.G3);
            map.m_Map.Add(RegFunc.REG_R3, FuncGroups.G3);
            map.m_Map.Add(RegFunc.REG_R4, FuncGroups.G3);
            map.m_Map.Add(RegFunc.REG_PV, FuncGroups.G3);
            map.m_Map.Add(RegFunc.REG_SV, FuncGroups.G3);
            map.m_Map.Add(RegFunc.REG_CARD_RAW_DUMP, FuncGroups.G3);

            // The map that comes back keeps REG_CARD_DUMP and REG_GET_CARD_VERSION from the H199
            // base, together with the new REG_R0 to REG_CARD_RAW_DUMP entries.
            return map;
        }

        /// <summary>
        /// Builds the base list that CreateMapH537 extends. It has 62 entries: 60 in the main block
        /// and 2 diagnostic ones at the end. Only entries that are never repeated can go here,
        /// because a second Add of the same key throws ArgumentException when the method runs. Any
        /// new key added here also appears in the H537 map, unless CreateMapH537 removes it.
        /// </summary>
        internal static RegFuncMaps CreateMapH199()
        {
            // The map starts empty, so the Add calls below make up the whole content.
            RegFuncMaps map = new RegFuncMaps();

            // These first seven entries are the only ones in this map placed in group G1. The same
            // seven RegFunc values are in G1 in every factory in this class.
            map.m_Map.Add(RegFunc.REG_FUNC_PHONENUM, FuncGroups.G1);
            map.m_Map.Add(RegFunc.REG_FUNC_DURATION, FuncGroups.G1);
            map.m_Map.Add(RegFunc.REG_FUNC_LEVEL, FuncGroups.G1);
            map.m_Map.Add(RegFunc.REG_FUNC_RECORD_ON, FuncGroups.G1);
            map.m_Map.Add(RegFunc.REG_FUNC_CHAN_NAME, FuncGroups.G2);
            // REG_FUNC_CALL_DIRECTION_3POS and REG_FUNC_DIRECTION are both listed and are separate
            // keys. Removing either one only affects its own entry.
            map.m_Map.Add(RegFunc.REG_FUNC_CALL_DIRECTION_3POS, FuncGroups.G1);
            map.m_Map.Add(RegFunc.REG_FUNC_DIRECTION, FuncGroups.G1);
            map.m_Map.Add(RegFunc.REG_FUNC_BROKEN_LINE_INDICATOR, FuncGroups.G2);
            map.m_Map.Add(RegFunc.REG_FUNC_SAMPLE_RATE_INDICATOR, FuncGroups.G2);
            map.m_Map.Add(RegFunc.REG_FUNC_PAUSE, FuncGroups.G2);
            map.m_Map.Add(RegFunc.REG_FUNC_CHAN_ON, FuncGroups.G2);
            map.m_Map.Add(RegFunc.REG_FUNC_RECORD_FORMAT, FuncGroups.G2);
            map.m_Map.Add(RegFunc.REG_FUNC_START_STOP_CONDITION, FuncGroups.G2);
            map.m_Map.Add(RegFunc.REG_FUNC_ACS_THRESHOLD_START, FuncGroups.G2);
            map.m_Map.Add(RegFunc.REG_FUNC_ACS_THRESHOLD_STOP, FuncGroups.G2);
            map.m_Map.Add(RegFunc.REG_FUNC_ACS_TIMEOUT, FuncGroups.G2);
            // From here the map mixes G2 and G3 entries. A changed group value only affects this
            // map and, through the shared base, the H537 map.
            map.m_Map.Add(RegFunc.REG_FUNC_FAX_FREQ, FuncGroups.G3);
            map.m_Map.Add(RegFunc.REG_FUNC_FAX_MINWIDTH, FuncGroups.G3);
            map.m_Map.Add(RegFunc.REG_FUNC_FAX_SIGNAL_NOICE, FuncGroups.G3);
            map.m_Map.Add(RegFunc.REG_FUNC_FAX_THRESHOLD, FuncGroups.G3);
            map.m_Map.Add(RegFunc.REG_FUNC_RECORD_AVAILABLE_DATAFORMAT, FuncGroups.G2);
            map.m_Map.Add(RegFunc.REG_FUNC_RECORD_MAXLEN, FuncGroups.G3);
            map.m_Map.Add(RegFunc.REG_FUNC_MINLEN_IN, FuncGroups.G3);
            map.m_Map.Add(RegFunc.REG_FUNC_MINLEN_OUT, FuncGroups.G3);
            map.m_Map.Add(RegFunc.REG_FUNC_PREALARM, FuncGroups.G3);
            map.m_Map.Add(RegFunc.REG_FUNC_SIZE_OVERLAP, FuncGroups.G3);
            map.m_Map.Add(RegFunc.REG_FUNC_STORE_MISSED_CALL, FuncGroups.G3);
            map.m_Map.Add(RegFunc.REG_TONWAIT, FuncGroups.G3);
            map.m_Map.Add(RegFunc.REG_TONPAUSE, FuncGroups.G3);
            map.m_Map.Add(RegFunc.REG_TONMIN, FuncGroups.G3);
            map.m_Map.Add(RegFunc.REG_TONSNR, FuncGroups.G3);
            map.m_Map.Add(RegFunc.REG_TONMINPAUSE, FuncGroups.G3);
            map.m_Map.Add(RegFunc.REG_TONTHR, FuncGroups.G3);
            map.m_Map.Add(RegFunc.REG_FSK_ENABLE, FuncGroups.G3);
            map.m_Map.Add(RegFunc.REG_FSK_FREQ, FuncGroups.G3);
            map.m_Map.Add(RegFunc.REG_FSK_STARTMODE, FuncGroups.G3);
            // The REG_AUTO_PN_* group of five entries is what sets this list apart from the H324
            // list, which otherwise has the same main block.
            map.m_Map.Add(RegFunc.REG_AUTO_PN_MODE, FuncGroups.G3);
            map.m_Map.Add(RegFunc.REG_AUTO_PN_SIGNOISE1, FuncGroups.G3);
            map.m_Map.Add(RegFunc.REG_AUTO_PN_SIGNOISE2, FuncGroups.G3);
            map.m_Map.Add(RegFunc.REG_AUTO_PN_THR, FuncGroups.G3);
            map.m_Map.Add(RegFunc.REG_AUTO_PN_TIMEOUT, FuncGroups.G3);
            map.m_Map.Add(RegFunc.REG_BEEP_FREQ, FuncGroups.G3);
            map.m_Map.Add(RegFunc.REG_BEEP_SGN_NOISE, FuncGroups.G3);
            map.m_Map.Add(RegFunc.REG_BEEP_THR, FuncGroups.G3);
            map.m_Map.Add(RegFunc.REG_AON_FREQ, FuncGroups.G3);
            map.m_Map.Add(RegFunc.REG_AON_SGN_NOISE, FuncGroups.G3);
            map.m_Map.Add(RegFunc.REG_AON_THR, FuncGroups.G3);
            map.m_Map.Add(RegFunc.REG_AON_GIVE, FuncGroups.G3);
            map.m_Map.Add(RegFunc.REG_START_STOP_BUSY_TONE, FuncGroups.G3);
			map.m_Map.Add(RegFunc.REG_START_STOP_RING, FuncGroups.G3);
            map.m_Map.Add(RegFunc.REG_FUNC_PROTOCOL, FuncGroups.G3);
            map.m_Map.Add(RegFunc.REG_FUNC_PROTOCOL_AVAILABLE, FuncGroups.G3);
            // These three REG_LINE_CONNECT_* entries are the ones CreateMapH537 removes.
            // CreateMapH597 leaves them out, so its key set is this list without them.
            map.m_Map.Add(RegFunc.REG_LINE_CONNECT_TYPE, FuncGroups.G3);
            map.m_Map.Add(RegFunc.REG_LINE_CONNECT_PHONE, FuncGroups.G3);
            map.m_Map.Add(RegFunc.REG_LINE_CONNECT_SELECTOR, FuncGroups.G3);
            map.m_Map.Add(RegFunc.REG_ATS_CODING_LAW, FuncGroups.G3);
            map.m_Map.Add(RegFunc.REG_ASII_CODER, FuncGroups.G3);
            map.m_Map.Add(RegFunc.REG_FUNC_NUMBER_SOLVER_DTMF_ANALYSIS, FuncGroups.G3);
            // REG_FUNC_EXTERN_SIGNAL_GET and REG_FUNC_EXTERN_SIGNAL_SET are in group G2 here and
            // in every other factory in this class.
            map.m_Map.Add(RegFunc.REG_FUNC_EXTERN_SIGNAL_GET, FuncGroups.G2);
            map.m_Map.Add(RegFunc.REG_FUNC_EXTERN_SIGNAL_SET, FuncGroups.G2);

            // Диагностические параметры, которые нужно получать "вслепую" через дескриптор.
            map.m_Map.Add(RegFunc.REG_CARD_DUMP, FuncGroups.G3);
            // Together with REG_CARD_DUMP above, this entry is one of the two things the H324 list
            // lacks apart from the REG_AUTO_PN_* group. Both carry over into the H537 map, because
            // it is built from this one.
            map.m_Map.Add(RegFunc.REG_GET_CARD_VERSION, FuncGroups.G3);

            // Returns a new instance with 62 entries. CreateMapH537 edits this same object before
            // handing it on.
            return map;
        }

        /// <summary>
        /// Builds its list on its own rather than from CreateMapH199, so changes to the H199 list
        /// do not reach this map. It has 55 entries. That equals the H199 list without the five
        /// REG_AUTO_PN_* entries and without REG_CARD_DUMP and REG_GET_CARD_VERSION (62 − 5 − 2 =
        /// 55). The remaining entries, their order and their groups match H199.
        /// </summary>
        internal static RegFuncMaps CreateMapH324()
        {
            // Like CreateMapH199, this starts from an empty map, and any key added twice would
            // throw ArgumentException.
            RegFuncMaps map = new RegFuncMaps();

            map.m_Map.Add(RegFunc.REG_FUNC_PHONENUM, FuncGroups.G1);
            map.m_Map.Add(RegFunc.REG_FUNC_DURATION, FuncGroups.G1);
            map.m_Map.Add(RegFunc.REG_FUNC_LEVEL, FuncGroups.G1);
            map.m_Map.Add(RegFunc.REG_FUNC_RECORD_ON, FuncGroups.G1);
            map.m_Map.Add(RegFunc.REG_FUNC_CHAN_NAME, FuncGroups.G2);
            map.m_Map.Add(RegFunc.REG_FUNC_CALL_DIRECTION_3POS, FuncGroups.G1);
            map.m_Map.Add(RegFunc.REG_FUNC_DIRECTION, FuncGroups.G1);
            map.m_Map.Add(RegFunc.REG_FUNC_BROKEN_LINE_INDICATOR, FuncGroups.G2);
            map.m_Map.Add(RegFunc.REG_FUNC_SAMPLE_RATE_INDICATOR, FuncGroups.G2);
            map.m_Map.Add(RegFunc.REG_FUNC_PAUSE, FuncGroups.G2);
            map.m_Map.Add(RegFunc.REG_FUNC_CHAN_ON, FuncGroups.G2);
            map.m_Map.Add(RegFunc.REG_FUNC_RECORD_FORMAT, FuncGroups.G2);
            map.m_Map.Add(RegFunc.REG_FUNC_START_STOP_CONDITION, FuncGroups.G2);
            map.m_Map.Add(RegFunc.REG_FUNC_ACS_THRESHOLD_START, FuncGroups.G2);
            map.m_Map.Add(RegFunc.REG_FUNC_ACS_THRESHOLD_STOP, FuncGroups.G2);
            map.m_Map.Add(RegFunc.REG_FUNC_ACS_TIMEOUT, FuncGroups.G2);
            map.m_Map.Add(RegFunc.REG_FUNC_FAX_FREQ, FuncGroups.G3);
            map.m_Map.Add(RegFunc.REG_FUNC_FAX_MINWIDTH, FuncGroups.G3);
            map.m_Map.Add(RegFunc.REG_FUNC_FAX_SIGNAL_NOICE, FuncGroups.G3);
            map.m_Map.Add(RegFunc.REG_FUNC_FAX_THRESHOLD, FuncGroups.G3);
            map.m_Map.Add(RegFunc.REG_FUNC_RECORD_AVAILABLE_DATAFORMAT, FuncGroups.G2);
            map.m_Map.Add(RegFunc.REG_FUNC_RECORD_MAXLEN, FuncGroups.G3);
            map.m_Map.Add(RegFunc.REG_FUNC_MINLEN_IN, FuncGroups.G3);
            map.m_Map.Add(RegFunc.REG_FUNC_MINLEN_OUT, FuncGroups.G3);
            map.m_Map.Add(RegFunc.REG_FUNC_PREALARM, FuncGroups.G3);
            map.m_Map.Add(RegFunc.REG_FUNC_SIZE_OVERLAP, FuncGroups.G3);
            map.m_Map.Add(RegFunc.REG_FUNC_STORE_MISSED_CALL, FuncGroups.G3);
            map.m_Map.Add(RegFunc.REG_TONWAIT, FuncGroups.G3);
            map.m_Map.Add(RegFunc.REG_TONPAUSE, FuncGroups.G3);
            map.m_Map.Add(RegFunc.REG_TONMIN, FuncGroups.G3);
            map.m_Map.Add(RegFunc.REG_TONSNR, FuncGroups.G3);
            map.m_Map.Add(RegFunc.REG_TONMINPAUSE, FuncGroups.G3);
            map.m_Map.Add(RegFunc.REG_TONTHR, FuncGroups.G3);
            map.m_Map.Add(RegFunc.REG_FSK_ENABLE, FuncGroups.G3);
            map.m_Map.Add(RegFunc.REG_FSK_FREQ, FuncGroups.G3);
            map.m_Map.Add(RegFunc.REG_FSK_STARTMODE, FuncGroups.G3);
            // In the H199 list the five REG_AUTO_PN_* entries come right before this point. They
            // are left out here, so lookups for those keys fail on an H324 map.
            map.m_Map.Add(RegFunc.REG_BEEP_FREQ, FuncGroups.G3);
            map.m_Map.Add(RegFunc.REG_BEEP_SGN_NOISE, FuncGroups.G3);
            map.m_Map.Add(RegFunc.REG_BEEP_THR, FuncGroups.G3);
            map.m_Map.Add(RegFunc.REG_AON_FREQ, FuncGroups.G3);
            map.m_Map.Add(RegFunc.REG_AON_SGN_NOISE, FuncGroups.G3);
            map.m_Map.Add(RegFunc.REG_AON_THR, FuncGroups.G3);
            map.m_Map.Add(RegFunc.REG_AON_GIVE, FuncGroups.G3);
            map.m_Map.Add(RegFunc.REG_START_STOP_BUSY_TONE, FuncGroups.G3);
			map.m_Map.Add(RegFunc.REG_START_STOP_RING, FuncGroups.G3);
            map.m_Map.Add(RegFunc.REG_FUNC_PROTOCOL, FuncGroups.G3);
            map.m_Map.Add(RegFunc.REG_FUNC_PROTOCOL_AVAILABLE, FuncGroups.G3);
            // The REG_LINE_CONNECT_* entries stay in this map. Only the H537 path removes them,
            // and only from its own copy of the H199 list.
            map.m_Map.Add(RegFunc.REG_LINE_CONNECT_TYPE, FuncGroups.G3);
            map.m_Map.Add(RegFunc.REG_LINE_CONNECT_PHONE, FuncGroups.G3);
            map.m_Map.Add(RegFunc.REG_LINE_CONNECT_SELECTOR, FuncGroups.G3);
            map.m_Map.Add(RegFunc.REG_ATS_CODING_LAW, FuncGroups.G3);
            map.m_Map.Add(RegFunc.REG_ASII_CODER, FuncGroups.G3);
            map.m_Map.Add(RegFunc.REG_FUNC_NUMBER_SOLVER_DTMF_ANALYSIS, FuncGroups.G3);
            map.m_Map.Add(RegFunc.REG_FUNC_EXTERN_SIGNAL_GET, FuncGroups.G2);
            map.m_Map.Add(RegFunc.REG_FUNC_EXTERN_SIGNAL_SET, FuncGroups.G2);

            // Returns 55 entries with no diagnostic block, so REG_CARD_DUMP and
            // REG_GET_CARD_VERSION are missing from this map.
            return map;
        }

        // Список функций, поддерживаемых для карты Analog.
        internal static RegFuncMaps CreateMapAnalog()
        {
            // Builds the largest independent list, with 118 entries. CreateMapH219D holds the same
            // keys plus two more, and CreateMapH433H465 holds this set minus the hotline and
            // REG_HR_* blocks plus one diagnostic key. The three lists are written out separately,
            // so a change here must be repeated in those methods by hand if they are to stay in
            // step.
            RegFuncMaps map = new RegFuncMaps();

            map.m_Map.Add(RegFunc.REG_FUNC_PHONENUM, FuncGroups.G1);
            map.m_Map.Add(RegFunc.REG_FUNC_DURATION, FuncGroups.G1);
            map.m_Map.Add(RegFunc.REG_FUNC_LEVEL, FuncGroups.G1);
            map.m_Map.Add(RegFunc.REG_FUNC_RECORD_ON, FuncGroups.G1);
            map.m_Map.Add(RegFunc.REG_FUNC_CHAN_NAME, FuncGroups.G2);
            map.m_Map.Add(RegFunc.REG_FUNC_CALL_DIRECTION_3POS, FuncGroups.G1);
            map.m_Map.Add(RegFunc.REG_FUNC_DIRECTION, FuncGroups.G1);
            map.m_Map.Add(RegFunc.REG_FUNC_SAMPLE_RATE_INDICATOR, FuncGroups.G2);
            // In this list REG_FUNC_BROKEN_LINE_INDICATOR sits in the main block. In H219D and
            // H433H465 it is added later in a separate block instead, so each map still has it
            // exactly once.
            map.m_Map.Add(RegFunc.REG_FUNC_BROKEN_LINE_INDICATOR, FuncGroups.G2);
            // REG_FUNC_SAMPLE_RATE_REGULATOR appears in this list, in H219D and in H433H465, but
            // not in the H199, H324, H537 or H597 maps.
            map.m_Map.Add(RegFunc.REG_FUNC_SAMPLE_RATE_REGULATOR, FuncGroups.G2);
            map.m_Map.Add(RegFunc.REG_FUNC_PAUSE, FuncGroups.G2);
            map.m_Map.Add(RegFunc.REG_FUNC_CHAN_ON, FuncGroups.G2);
            map.m_Map.Add(RegFunc.REG_FUNC_RECORD_FORMAT, FuncGroups.G2);
            map.m_Map.Add(RegFunc.REG_FUNC_START_STOP_CONDITION, FuncGroups.G2);
            map.m_Map.Add(RegFunc.REG_FUNC_ACS_THRESHOLD_START, FuncGroups.G2);
            map.m_Map.Add(RegFunc.REG_FUNC_ACS_THRESHOLD_STOP, FuncGroups.G2);
            map.m_Map.Add(RegFunc.REG_FUNC_ACS_TIMEOUT, FuncGroups.G2);
            map.m_Map.Add(RegFunc.REG_FUNC_FAX_FREQ, FuncGroups.G3);
            map.m_Map.Add(RegFunc.REG_FUNC_FAX_MINWIDTH, FuncGroups.G3);
            map.m_Map.Add(RegFunc.REG_FUNC_FAX_SIGNAL_NOICE, FuncGroups.G3);
            map.m_Map.Add(RegFunc.REG_FUNC_FAX_THRESHOLD, FuncGroups.G3);
            map.m_Map.Add(RegFunc.REG_FUNC_RECORD_AVAILABLE_DATAFORMAT, FuncGroups.G2);
            map.m_Map.Add(RegFunc.REG_FUNC_RECORD_MAXLEN, FuncGroups.G3);
            map.m_Map.Add(RegFunc.REG_FUNC_MINLEN_IN, FuncGroups.G3);
            map.m_Map.Add(RegFunc.REG_FUNC_MINLEN_OUT, FuncGroups.G3);
            map.m_Map.Add(RegFunc.REG_FUNC_PREALARM, FuncGroups.G3);
            map.m_Map.Add(RegFunc.REG_FUNC_SIZE_OVERLAP, FuncGroups.G3);
            map.m_Map.Add(RegFunc.REG_FUNC_STORE_MISSED_CALL, FuncGroups.G3);
            // The REG_AUTO_PN_* entries are present here as well, after
            // REG_FUNC_STORE_MISSED_CALL, the same place they take in the H199 list.
            map.m_Map.Add(RegFunc.REG_AUTO_PN_MODE, FuncGroups.G3);
            map.m_Map.Add(RegFunc.REG_AUTO_PN_SIGNOISE1, FuncGroups.G3);
            map.m_Map.Add(RegFunc.REG_AUTO_PN_SIGNOISE2, FuncGroups.G3);
            map.m_Map.Add(RegFunc.REG_AUTO_PN_THR, FuncGroups.G3);
            map.m_Map.Add(RegFunc.REG_AUTO_PN_TIMEOUT, FuncGroups.G3);
            map.m_Map.Add(RegFunc.REG_BEEP_FREQ, FuncGroups.G3);
            map.m_Map.Add(RegFunc.REG_BEEP_SGN_NOISE, FuncGroups.G3);
            map.m_Map.Add(RegFunc.REG_BEEP_THR, FuncGroups.G3);
            map.m_Map.Add(RegFunc.REG_AON_FREQ, FuncGroups.G3);
            map.m_Map.Add(RegFunc.REG_AON_SGN_NOISE, FuncGroups.G3);
            map.m_Map.Add(RegFunc.REG_AON_THR, FuncGroups.G3);
            map.m_Map.Add(RegFunc.REG_AON_GIVE, FuncGroups.G3);
            map.m_Map.Add(RegFunc.REG_START_STOP_BUSY_TONE, FuncGroups.G3);
		    map.m_Map.Add(RegFunc.REG_START_STOP_RING, FuncGroups.G3);
            map.m_Map.Add(RegFunc.REG_FSK_ENABLE, FuncGroups.G3);
            map.m_Map.Add(RegFunc.REG_FSK_FREQ, FuncGroups.G3);
            map.m_Map.Add(RegFunc.REG_FSK_STARTMODE, FuncGroups.G3);
            // The REG_HWL_*, REG_PULSE_*, REG_RING_*, REG_NUMBER_*, REG_PLS*, REG_BIP* and
            // REG_BEEP* entries from here to REG_FUNC_GAIN occur only in this map, H219D and
            // H433H465. All of them are in group G3.
            map.m_Map.Add(RegFunc.REG_HWL_POLARITY, FuncGroups.G3);
            map.m_Map.Add(RegFunc.REG_HWL_STATE, FuncGroups.G3);
            map.m_Map.Add(RegFunc.REG_HWL_HOOK_THRESHOLD, FuncGroups.G3);
            map.m_Map.Add(RegFunc.REG_HWL_HOOK_ONDELAY, FuncGroups.G3);
            map.m_Map.Add(RegFunc.REG_HWL_HOOK_OFFDELAY, FuncGroups.G3);
            map.m_Map.Add(RegFunc.REG_PULSE_MIN_DUR, FuncGroups.G3);
            map.m_Map.Add(RegFunc.REG_PULSE_MAX_DUR, FuncGroups.G3);
            map.m_Map.Add(RegFunc.REG_PULSE_DIG_PAUSE, FuncGroups.G3);
            map.m_Map.Add(RegFunc.REG_RING_THRESHOLD, FuncGroups.G3);
            map.m_Map.Add(RegFunc.REG_RING_DELAY, FuncGroups.G3);
            map.m_Map.Add(RegFunc.REG_RING_PAUSE, FuncGroups.G3);
            map.m_Map.Add(RegFunc.REG_RING_NUMBER, FuncGroups.G3);
            map.m_Map.Add(RegFunc.REG_RING_VOLTAGE, FuncGroups.G3);
            map.m_Map.Add(RegFunc.REG_NUMBER_VISIBLE, FuncGroups.G3);
            map.m_Map.Add(RegFunc.REG_NUMBER_PAUSE, FuncGroups.G3);
            map.m_Map.Add(RegFunc.REG_NUMBER_DURATION, FuncGroups.G3);
            map.m_Map.Add(RegFunc.REG_NUMBER_AMPL, FuncGroups.G3);
            map.m_Map.Add(RegFunc.REG_NUMBER_FIRST_PAUSE, FuncGroups.G3);
            map.m_Map.Add(RegFunc.REG_PLSPAUSEMAX, FuncGroups.G3);
            map.m_Map.Add(RegFunc.REG_PLSPWAIT, FuncGroups.G3);
            map.m_Map.Add(RegFunc.REG_PLSONMIN, FuncGroups.G3);
            map.m_Map.Add(RegFunc.REG_PLSONMAX, FuncGroups.G3);
            map.m_Map.Add(RegFunc.REG_PLSOFFMIN, FuncGroups.G3);
            map.m_Map.Add(RegFunc.REG_PLSOFFMAX, FuncGroups.G3);
            map.m_Map.Add(RegFunc.REG_PLSPAUSEMIN, FuncGroups.G3);
            map.m_Map.Add(RegFunc.REG_PLSENABLED, FuncGroups.G3);
            map.m_Map.Add(RegFunc.REG_TONWAIT, FuncGroups.G3);
            map.m_Map.Add(RegFunc.REG_TONPAUSE, FuncGroups.G3);
            map.m_Map.Add(RegFunc.REG_TONMIN, FuncGroups.G3);
            map.m_Map.Add(RegFunc.REG_TONSNR, FuncGroups.G3);
            map.m_Map.Add(RegFunc.REG_TONMINPAUSE, FuncGroups.G3);
            map.m_Map.Add(RegFunc.REG_TONTHR, FuncGroups.G3);
            map.m_Map.Add(RegFunc.REG_BIPMIN, FuncGroups.G3);
            map.m_Map.Add(RegFunc.REG_BIPMAX, FuncGroups.G3);
            map.m_Map.Add(RegFunc.REG_BIPPAUSEMIN, FuncGroups.G3);
            map.m_Map.Add(RegFunc.REG_BIPPAUSEMAX, FuncGroups.G3);
            map.m_Map.Add(RegFunc.REG_BEEPMIN, FuncGroups.G3);
            map.m_Map.Add(RegFunc.REG_BEEPMAX, FuncGroups.G3);
            map.m_Map.Add(RegFunc.REG_BEEPPAUSEMIN, FuncGroups.G3);
            map.m_Map.Add(RegFunc.REG_BEEPPAUSEMAX, FuncGroups.G3);
            map.m_Map.Add(RegFunc.REG_FUNC_GAIN, FuncGroups.G3);

            // пилот-сигналы
            map.m_Map.Add(RegFunc.REG_HWDOG_ENABLE, FuncGroups.G3);
            // This pilot block goes on with the REG_PILOT_* lift, hang and ring entries further
            // down, after the hotline entries. H219D and H433H465 put all of them into one block,
            // and the key set is the same either way.
            map.m_Map.Add(RegFunc.REG_HWR_ONOFF_VIS, FuncGroups.G3);
            map.m_Map.Add(RegFunc.REG_HWR_DURATION, FuncGroups.G3);
            map.m_Map.Add(RegFunc.REG_HWR_PERIOD, FuncGroups.G3);
            map.m_Map.Add(RegFunc.REG_HWR_AMPLITUDE, FuncGroups.G3);
            map.m_Map.Add(RegFunc.REG_PILOT_FREQ1, FuncGroups.G3);
            map.m_Map.Add(RegFunc.REG_PILOT_SNR1, FuncGroups.G3);
            map.m_Map.Add(RegFunc.REG_PILOT_THR1, FuncGroups.G3);
            map.m_Map.Add(RegFunc.REG_PILOT_FREQ2, FuncGroups.G3);
            map.m_Map.Add(RegFunc.REG_PILOT_SNR2, FuncGroups.G3);
            map.m_Map.Add(RegFunc.REG_PILOT_THR2, FuncGroups.G3);

            // Hotline
            map.m_Map.Add(RegFunc.REG_HAA_ENAB_VISIBLE, FuncGroups.G3);
            // The four REG_HAA_* entries are in this map and in H219D but not in H433H465.
            map.m_Map.Add(RegFunc.REG_HAA_RING_VISIBLE, FuncGroups.G3);
            map.m_Map.Add(RegFunc.REG_HAA_BUSY_OFF, FuncGroups.G3);
            map.m_Map.Add(RegFunc.REG_HAA_STOP_TIMEOUT, FuncGroups.G3);

            // param for pilot tones too
            map.m_Map.Add(RegFunc.REG_PILOT_LIFTDELAY, FuncGroups.G3);
            map.m_Map.Add(RegFunc.REG_PILOT_HANGDELAY, FuncGroups.G3);
            map.m_Map.Add(RegFunc.REG_PILOT_RNGON, FuncGroups.G3);
            map.m_Map.Add(RegFunc.REG_PILOT_RNGTOUT, FuncGroups.G3);
            // Here the broken-line threshold is placed next to the pilot entries, while the
            // indicator was added near the top. Any place in the method works, because key order
            // plays no part in the dictionary's content.
            map.m_Map.Add(RegFunc.REG_FUNC_BROKEN_LINE_THRESHOLD, FuncGroups.G3);

            // Напряжение в линии различных технологий АТС.
            map.m_Map.Add(RegFunc.REG_HWL_VOLTAGE_USE, FuncGroups.G3);
            // REG_MULTICHANNEL_RULE is in group G2 in all three maps that contain it. Here it sits
            // between the two voltage entries rather than in the main block.
            map.m_Map.Add(RegFunc.REG_MULTICHANNEL_RULE, FuncGroups.G2);
            // REG_HWL_VOLTAGE is the only key in this class given group G4_VOLTAGE. The same
            // pairing appears in H219D and H433H465, while REG_HWL_VOLTAGE_USE just above stays in
            // G3.
            map.m_Map.Add(RegFunc.REG_HWL_VOLTAGE, FuncGroups.G4_VOLTAGE);

            // Для получения информации от DSP об значении сигналов на экстрасинале.
            map.m_Map.Add(RegFunc.REG_FUNC_EXTERN_SIGNAL_GET, FuncGroups.G2);
            map.m_Map.Add(RegFunc.REG_FUNC_EXTERN_SIGNAL_SET, FuncGroups.G2);

            // Hardrive
            map.m_Map.Add(RegFunc.REG_HR_INPUT_ENABLE, FuncGroups.G3);
            // The seven REG_HR_* entries are in this map and in H219D but not in H433H465.
            map.m_Map.Add(RegFunc.REG_HR_OUTPUT_ENABLE, FuncGroups.G3);
            map.m_Map.Add(RegFunc.REG_HR_FILENAME, FuncGroups.G3);
            map.m_Map.Add(RegFunc.REG_HR_INPUT_PAUSE, FuncGroups.G3);
            map.m_Map.Add(RegFunc.REG_HR_OUTPUT_PAUSE, FuncGroups.G3);
            map.m_Map.Add(RegFunc.REG_HR_AMPLITUDE, FuncGroups.G3);
            map.m_Map.Add(RegFunc.REG_HR_MODE, FuncGroups.G3);

            // Returns 118 entries: 86 in the main block, then 11 pilot, 4 hotline, 5
            // pilot-and-threshold, 3 voltage, 2 external-signal and 7 REG_HR_* entries.
            return map;
        }

        // Список функций, поддерживаемых для карты HWH219D.
        internal static RegFuncMaps CreateMapH219D()
        {
            // Contains the full Analog key set plus REG_FUNC_HARDWARE_COMPENSATION and
            // REG_FUNC_POWER_SUPPLY, which gives 120 entries (118 + 2). The group values of the
            // shared keys match those in CreateMapAnalog.
            RegFuncMaps map = new RegFuncMaps();

            map.m_Map.Add(RegFunc.REG_FUNC_PHONENUM, FuncGroups.G1);
            map.m_Map.Add(RegFunc.REG_FUNC_DURATION, FuncGroups.G1);
            map.m_Map.Add(RegFunc.REG_FUNC_LEVEL, FuncGroups.G1);
            map.m_Map.Add(RegFunc.REG_FUNC_RECORD_ON, FuncGroups.G1);
            map.m_Map.Add(RegFunc.REG_FUNC_CHAN_NAME, FuncGroups.G2);
            map.m_Map.Add(RegFunc.REG_FUNC_CALL_DIRECTION_3POS, FuncGroups.G1);
            map.m_Map.Add(RegFunc.REG_FUNC_DIRECTION, FuncGroups.G1);
            // REG_FUNC_BROKEN_LINE_INDICATOR is not added in this main block. It is added once
            // further down in the broken-line block, and adding it here as well would make that
            // later Add throw ArgumentException.
            map.m_Map.Add(RegFunc.REG_FUNC_SAMPLE_RATE_INDICATOR, FuncGroups.G2);
            map.m_Map.Add(RegFunc.REG_FUNC_SAMPLE_RATE_REGULATOR, FuncGroups.G2);
            map.m_Map.Add(RegFunc.REG_FUNC_PAUSE, FuncGroups.G2);
            map.m_Map.Add(RegFunc.REG_FUNC_CHAN_ON, FuncGroups.G2);
            map.m_Map.Add(RegFunc.REG_FUNC_RECORD_FORMAT, FuncGroups.G2);
            map.m_Map.Add(RegFunc.REG_FUNC_START_STOP_CONDITION, FuncGroups.G2);
            map.m_Map.Add(RegFunc.REG_FUNC_ACS_THRESHOLD_START, FuncGroups.G2);
            map.m_Map.Add(RegFunc.REG_FUNC_ACS_THRESHOLD_STOP, FuncGroups.G2);
            map.m_Map.Add(RegFunc.REG_FUNC_ACS_TIMEOUT, FuncGroups.G2);
            map.m_Map.Add(RegFunc.REG_FUNC_FAX_FREQ, FuncGroups.G3);
            map.m_Map.Add(RegFunc.REG_FUNC_FAX_MINWIDTH, FuncGroups.G3);
            map.m_Map.Add(RegFunc.REG_FUNC_FAX_SIGNAL_NOICE, FuncGroups.G3);
            map.m_Map.Add(RegFunc.REG_FUNC_FAX_THRESHOLD, FuncGroups.G3);
            map.m_Map.Add(RegFunc.REG_FUNC_RECORD_AVAILABLE_DATAFORMAT, FuncGroups.G2);
            map.m_Map.Add(RegFunc.REG_FUNC_RECORD_MAXLEN, FuncGroups.G3);
            map.m_Map.Add(RegFunc.REG_FUNC_MINLEN_IN, FuncGroups.G3);
            map.m_Map.Add(RegFunc.REG_FUNC_MINLEN_OUT, FuncGroups.G3);
            map.m_Map.Add(RegFunc.REG_FUNC_PREALARM, FuncGroups.G3);
            map.m_Map.Add(RegFunc.REG_FUNC_SIZE_OVERLAP, FuncGroups.G3);
            map.m_Map.Add(RegFunc.REG_FUNC_STORE_MISSED_CALL, FuncGroups.G3);
            map.m_Map.Add(RegFunc.REG_AUTO_PN_MODE, FuncGroups.G3);
            map.m_Map.Add(RegFunc.REG_AUTO_PN_SIGNOISE1, FuncGroups.G3);
            map.m_Map.Add(RegFunc.REG_AUTO_PN_SIGNOISE2, FuncGroups.G3);
            map.m_Map.Add(RegFunc.REG_AUTO_PN_THR, FuncGroups.G3);
            map.m_Map.Add(RegFunc.REG_AUTO_PN_TIMEOUT, FuncGroups.G3);
            map.m_Map.Add(RegFunc.REG_BEEP_FREQ, FuncGroups.G3);
            map.m_Map.Add(RegFunc.REG_BEEP_SGN_NOISE, FuncGroups.G3);
            map.m_Map.Add(RegFunc.REG_BEEP_THR, FuncGroups.G3);
            map.m_Map.Add(RegFunc.REG_AON_FREQ, FuncGroups.G3);
            map.m_Map.Add(RegFunc.REG_AON_SGN_NOISE, FuncGroups.G3);
            map.m_Map.Add(RegFunc.REG_AON_THR, FuncGroups.G3);
            map.m_Map.Add(RegFunc.REG_AON_GIVE, FuncGroups.G3);
            map.m_Map.Add(RegFunc.REG_START_STOP_BUSY_TONE, FuncGroups.G3);
		    map.m_Map.Add(RegFunc.REG_START_STOP_RING, FuncGroups.G3);
            map.m_Map.Add(RegFunc.REG_FSK_ENABLE, FuncGroups.G3);
            map.m_Map.Add(RegFunc.REG_FSK_FREQ, FuncGroups.G3);
            map.m_Map.Add(RegFunc.REG_FSK_STARTMODE, FuncGroups.G3);
            // REG_MULTICHANNEL_RULE, REG_HWL_VOLTAGE_USE and REG_HWL_VOLTAGE are added in the main
            // block here, instead of in a later block as in the Analog list. That is why this main
            // block has 88 entries against Analog's 86: three added and one moved out.
            map.m_Map.Add(RegFunc.REG_MULTICHANNEL_RULE, FuncGroups.G2);
            map.m_Map.Add(RegFunc.REG_HWL_POLARITY, FuncGroups.G3);
            map.m_Map.Add(RegFunc.REG_HWL_STATE, FuncGroups.G3);
            map.m_Map.Add(RegFunc.REG_HWL_HOOK_THRESHOLD, FuncGroups.G3);
            map.m_Map.Add(RegFunc.REG_HWL_HOOK_ONDELAY, FuncGroups.G3);
            map.m_Map.Add(RegFunc.REG_HWL_HOOK_OFFDELAY, FuncGroups.G3);
            map.m_Map.Add(RegFunc.REG_HWL_VOLTAGE_USE, FuncGroups.G3);
            // This gets the same G4_VOLTAGE group that the Analog and H433H465 maps use for this
            // key.
            map.m_Map.Add(RegFunc.REG_HWL_VOLTAGE, FuncGroups.G4_VOLTAGE);
            map.m_Map.Add(RegFunc.REG_PULSE_MIN_DUR, FuncGroups.G3);
            map.m_Map.Add(RegFunc.REG_PULSE_MAX_DUR, FuncGroups.G3);
            map.m_Map.Add(RegFunc.REG_PULSE_DIG_PAUSE, FuncGroups.G3);
            map.m_Map.Add(RegFunc.REG_RING_THRESHOLD, FuncGroups.G3);
            map.m_Map.Add(RegFunc.REG_RING_DELAY, FuncGroups.G3);
            map.m_Map.Add(RegFunc.REG_RING_PAUSE, FuncGroups.G3);
            map.m_Map.Add(RegFunc.REG_RING_NUMBER, FuncGroups.G3);
            map.m_Map.Add(RegFunc.REG_RING_VOLTAGE, FuncGroups.G3);
            map.m_Map.Add(RegFunc.REG_NUMBER_VISIBLE, FuncGroups.G3);
            map.m_Map.Add(RegFunc.REG_NUMBER_PAUSE, FuncGroups.G3);
            map.m_Map.Add(RegFunc.REG_NUMBER_DURATION, FuncGroups.G3);
            map.m_Map.Add(RegFunc.REG_NUMBER_AMPL, FuncGroups.G3);
            map.m_Map.Add(RegFunc.REG_NUMBER_FIRST_PAUSE, FuncGroups.G3);
            map.m_Map.Add(RegFunc.REG_PLSPAUSEMAX, FuncGroups.G3);
            map.m_Map.Add(RegFunc.REG_PLSPWAIT, FuncGroups.G3);
            map.m_Map.Add(RegFunc.REG_PLSONMIN, FuncGroups.G3);
            map.m_Map.Add(RegFunc.REG_PLSONMAX, FuncGroups.G3);
            map.m_Map.Add(RegFunc.REG_PLSOFFMIN, FuncGroups.G3);
            map.m_Map.Add(RegFunc.REG_PLSOFFMAX, FuncGroups.G3);
            map.m_Map.Add(RegFunc.REG_PLSPAUSEMIN, FuncGroups.G3);
            map.m_Map.Add(RegFunc.REG_PLSENABLED, FuncGroups.G3);
            map.m_Map.Add(RegFunc.REG_TONWAIT, FuncGroups.G3);
            map.m_Map.Add(RegFunc.REG_TONPAUSE, FuncGroups.G3);
            map.m_Map.Add(RegFunc.REG_TONMIN, FuncGroups.G3);
            map.m_Map.Add(RegFunc.REG_TONSNR, FuncGroups.G3);
            map.m_Map.Add(RegFunc.REG_TONMINPAUSE, FuncGroups.G3);
            map.m_Map.Add(RegFunc.REG_TONTHR, FuncGroups.G3);
            map.m_Map.Add(RegFunc.REG_BIPMIN, FuncGroups.G3);
            map.m_Map.Add(RegFunc.REG_BIPMAX, FuncGroups.G3);
            map.m_Map.Add(RegFunc.REG_BIPPAUSEMIN, FuncGroups.G3);
            map.m_Map.Add(RegFunc.REG_BIPPAUSEMAX, FuncGroups.G3);
            map.m_Map.Add(RegFunc.REG_BEEPMIN, FuncGroups.G3);
            map.m_Map.Add(RegFunc.REG_BEEPMAX, FuncGroups.G3);
            map.m_Map.Add(RegFunc.REG_BEEPPAUSEMIN, FuncGroups.G3);
            map.m_Map.Add(RegFunc.REG_BEEPPAUSEMAX, FuncGroups.G3);
            map.m_Map.Add(RegFunc.REG_FUNC_GAIN, FuncGroups.G3);

            // пилот-сигналы
            map.m_Map.Add(RegFunc.REG_HWDOG_ENABLE, FuncGroups.G3);
            map.m_Map.Add(RegFunc.REG_HWR_ONOFF_VIS, FuncGroups.G3);
            map.m_Map.Add(RegFunc.REG_HWR_DURATION, FuncGroups.G3);
            map.m_Map.Add(RegFunc.REG_HWR_PERIOD, FuncGroups.G3);
            map.m_Map.Add(RegFunc.REG_HWR_AMPLITUDE, FuncGroups.G3);
            map.m_Map.Add(RegFunc.REG_PILOT_FREQ1, FuncGroups.G3);
            map.m_Map.Add(RegFunc.REG_PILOT_SNR1, FuncGroups.G3);
            map.m_Map.Add(RegFunc.REG_PILOT_THR1, FuncGroups.G3);
            map.m_Map.Add(RegFunc.REG_PILOT_FREQ2, FuncGroups.G3);
            map.m_Map.Add(RegFunc.REG_PILOT_SNR2, FuncGroups.G3);
            map.m_Map.Add(RegFunc.REG_PILOT_THR2, FuncGroups.G3);
            // The four REG_PILOT_* lift, hang and ring entries sit right after the other pilot
            // entries. In the Analog list they come after the hotline block, and the resulting key
            // set is the same.
            map.m_Map.Add(RegFunc.REG_PILOT_LIFTDELAY, FuncGroups.G3);
            map.m_Map.Add(RegFunc.REG_PILOT_HANGDELAY, FuncGroups.G3);
            map.m_Map.Add(RegFunc.REG_PILOT_RNGON, FuncGroups.G3);
            map.m_Map.Add(RegFunc.REG_PILOT_RNGTOUT, FuncGroups.G3);

            // Hotline
            map.m_Map.Add(RegFunc.REG_HAA_ENAB_VISIBLE, FuncGroups.G3);
            map.m_Map.Add(RegFunc.REG_HAA_RING_VISIBLE, FuncGroups.G3);
            map.m_Map.Add(RegFunc.REG_HAA_BUSY_OFF, FuncGroups.G3);
            map.m_Map.Add(RegFunc.REG_HAA_STOP_TIMEOUT, FuncGroups.G3);

            // обрыв линии H.219D
            map.m_Map.Add(RegFunc.REG_FUNC_BROKEN_LINE_INDICATOR, FuncGroups.G2);
            // This threshold entry and the indicator just above make up the broken-line block. It
            // is the only place in this method where either key is added.
            map.m_Map.Add(RegFunc.REG_FUNC_BROKEN_LINE_THRESHOLD, FuncGroups.G3);

            // коррекция АЧХ
            map.m_Map.Add(RegFunc.REG_FUNC_HARDWARE_COMPENSATION, FuncGroups.G3);

            // Напряжение в линии различных технологий АТС.
            map.m_Map.Add(RegFunc.REG_FUNC_POWER_SUPPLY, FuncGroups.G3);

            // Для получения информации от DSP об значении сигналов на экстрасинале.
            map.m_Map.Add(RegFunc.REG_FUNC_EXTERN_SIGNAL_GET, FuncGroups.G2);
            // Same G2 grouping for the external-signal pair as in every other map.
            map.m_Map.Add(RegFunc.REG_FUNC_EXTERN_SIGNAL_SET, FuncGroups.G2);

            // Hardrive
            map.m_Map.Add(RegFunc.REG_HR_INPUT_ENABLE, FuncGroups.G3);
            map.m_Map.Add(RegFunc.REG_HR_OUTPUT_ENABLE, FuncGroups.G3);
            // REG_HR_FILENAME is part of the same seven-entry REG_HR_* block as in the Analog map.
            // All seven are in G3.
            map.m_Map.Add(RegFunc.REG_HR_FILENAME, FuncGroups.G3);
            map.m_Map.Add(RegFunc.REG_HR_INPUT_PAUSE, FuncGroups.G3);
            map.m_Map.Add(RegFunc.REG_HR_OUTPUT_PAUSE, FuncGroups.G3);
            map.m_Map.Add(RegFunc.REG_HR_AMPLITUDE, FuncGroups.G3);
            map.m_Map.Add(RegFunc.REG_HR_MODE, FuncGroups.G3);

            // Returns 120 entries: 88 in the main block, 15 pilot, 4 hotline, 2 broken-line, 1
            // compensation, 1 power supply, 2 external-signal and 7 REG_HR_*.
            return map;
        }

        // Список функций, поддерживаемых для карт H433, H465.
        internal static RegFuncMaps CreateMapH433H465()
        {
            // Serves two card types with one list of 108 entries. This is the Analog key set
            // without the four REG_HAA_* and seven REG_HR_* entries, plus REG_ERROR_DETECTED_TYPE
            // (118 − 4 − 7 + 1 = 108). Its main block is the same as the one in CreateMapH219D. A
            // key needed by only one of the two card types cannot be expressed here without
            // splitting the method.
            RegFuncMaps map = new RegFuncMaps();

            map.m_Map.Add(RegFunc.REG_FUNC_PHONENUM, FuncGroups.G1);
            map.m_Map.Add(RegFunc.REG_FUNC_DURATION, FuncGroups.G1);
            map.m_Map.Add(RegFunc.REG_FUNC_LEVEL, FuncGroups.G1);
            map.m_Map.Add(RegFunc.REG_FUNC_RECORD_ON, FuncGroups.G1);
            map.m_Map.Add(RegFunc.REG_FUNC_CHAN_NAME, FuncGroups.G2);
            map.m_Map.Add(RegFunc.REG_FUNC_CALL_DIRECTION_3POS, FuncGroups.G1);
            map.m_Map.Add(RegFunc.REG_FUNC_DIRECTION, FuncGroups.G1);
            map.m_Map.Add(RegFunc.REG_FUNC_SAMPLE_RATE_INDICATOR, FuncGroups.G2);
            map.m_Map.Add(RegFunc.REG_FUNC_SAMPLE_RATE_REGULATOR, FuncGroups.G2);
            map.m_Map.Add(RegFunc.REG_FUNC_PAUSE, FuncGroups.G2);
            map.m_Map.Add(RegFunc.REG_FUNC_CHAN_ON, FuncGroups.G2);
            map.m_Map.Add(RegFunc.REG_FUNC_RECORD_FORMAT, FuncGroups.G2);
            map.m_Map.Add(RegFunc.REG_FUNC_START_STOP_CONDITION, FuncGroups.G2);
            map.m_Map.Add(RegFunc.REG_FUNC_ACS_THRESHOLD_START, FuncGroups.G2);
            map.m_Map.Add(RegFunc.REG_FUNC_ACS_THRESHOLD_STOP, FuncGroups.G2);
            map.m_Map.Add(RegFunc.REG_FUNC_ACS_TIMEOUT, FuncGroups.G2);
            map.m_Map.Add(RegFunc.REG_FUNC_FAX_FREQ, FuncGroups.G3);
            map.m_Map.Add(RegFunc.REG_FUNC_FAX_MINWIDTH, FuncGroups.G3);
            map.m_Map.Add(RegFunc.REG_FUNC_FAX_SIGNAL_NOICE, FuncGroups.G3);
            map.m_Map.Add(RegFunc.REG_FUNC_FAX_THRESHOLD, FuncGroups.G3);
            map.m_Map.Add(RegFunc.REG_FUNC_RECORD_AVAILABLE_DATAFORMAT, FuncGroups.G2);
            map.m_Map.Add(RegFunc.REG_FUNC_RECORD_MAXLEN, FuncGroups.G3);
            map.m_Map.Add(RegFunc.REG_FUNC_MINLEN_IN, FuncGroups.G3);
            map.m_Map.Add(RegFunc.REG_FUNC_MINLEN_OUT, FuncGroups.G3);
            map.m_Map.Add(RegFunc.REG_FUNC_PREALARM, FuncGroups.G3);
            map.m_Map.Add(RegFunc.REG_FUNC_SIZE_OVERLAP, FuncGroups.G3);
            map.m_Map.Add(RegFunc.REG_FUNC_STORE_MISSED_CALL, FuncGroups.G3);
            map.m_Map.Add(RegFunc.REG_AUTO_PN_MODE, FuncGroups.G3);
            map.m_Map.Add(RegFunc.REG_AUTO_PN_SIGNOISE1, FuncGroups.G3);
            map.m_Map.Add(RegFunc.REG_AUTO_PN_SIGNOISE2, FuncGroups.G3);
            map.m_Map.Add(RegFunc.REG_AUTO_PN_THR, FuncGroups.G3);
            map.m_Map.Add(RegFunc.REG_AUTO_PN_TIMEOUT, FuncGroups.G3);
            map.m_Map.Add(RegFunc.REG_BEEP_FREQ, FuncGroups.G3);
            map.m_Map.Add(RegFunc.REG_BEEP_SGN_NOISE, FuncGroups.G3);
            map.m_Map.Add(RegFunc.REG_BEEP_THR, FuncGroups.G3);
            map.m_Map.Add(RegFunc.REG_AON_FREQ, FuncGroups.G3);
            map.m_Map.Add(RegFunc.REG_AON_SGN_NOISE, FuncGroups.G3);
            map.m_Map.Add(RegFunc.REG_AON_THR, FuncGroups.G3);
            map.m_Map.Add(RegFunc.REG_AON_GIVE, FuncGroups.G3);
            map.m_Map.Add(RegFunc.REG_START_STOP_BUSY_TONE, FuncGroups.G3);
		    map.m_Map.Add(RegFunc.REG_START_STOP_RING, FuncGroups.G3);
            map.m_Map.Add(RegFunc.REG_FSK_ENABLE, FuncGroups.G3);
            map.m_Map.Add(RegFunc.REG_FSK_FREQ, FuncGroups.G3);
            map.m_Map.Add(RegFunc.REG_FSK_STARTMODE, FuncGroups.G3);
            // As in H219D, the voltage and multichannel entries are in the main block, so they are
            // not repeated in any later block of this method.
            map.m_Map.Add(RegFunc.REG_MULTICHANNEL_RULE, FuncGroups.G2);
            map.m_Map.Add(RegFunc.REG_HWL_POLARITY, FuncGroups.G3);
            map.m_Map.Add(RegFunc.REG_HWL_STATE, FuncGroups.G3);
            map.m_Map.Add(RegFunc.REG_HWL_HOOK_THRESHOLD, FuncGroups.G3);
            map.m_Map.Add(RegFunc.REG_HWL_HOOK_ONDELAY, FuncGroups.G3);
            map.m_Map.Add(RegFunc.REG_HWL_HOOK_OFFDELAY, FuncGroups.G3);
            map.m_Map.Add(RegFunc.REG_HWL_VOLTAGE_USE, FuncGroups.G3);
            // Again the only G4_VOLTAGE entry in this map.
            map.m_Map.Add(RegFunc.REG_HWL_VOLTAGE, FuncGroups.G4_VOLTAGE);
            map.m_Map.Add(RegFunc.REG_PULSE_MIN_DUR, FuncGroups.G3);
            map.m_Map.Add(RegFunc.REG_PULSE_MAX_DUR, FuncGroups.G3);
            map.m_Map.Add(RegFunc.REG_PULSE_DIG_PAUSE, FuncGroups.G3);
            map.m_Map.Add(RegFunc.REG_RING_THRESHOLD, FuncGroups.G3);
            map.m_Map.Add(RegFunc.REG_RING_DELAY, FuncGroups.G3);
            map.m_Map.Add(RegFunc.REG_RING_PAUSE, FuncGroups.G3);
            map.m_Map.Add(RegFunc.REG_RING_NUMBER, FuncGroups.G3);
            map.m_Map.Add(RegFunc.REG_RING_VOLTAGE, FuncGroups.G3);
            map.m_Map.Add(RegFunc.REG_NUMBER_VISIBLE, FuncGroups.G3);
            map.m_Map.Add(RegFunc.REG_NUMBER_PAUSE, FuncGroups.G3);
            map.m_Map.Add(RegFunc.REG_NUMBER_DURATION, FuncGroups.G3);
            map.m_Map.Add(RegFunc.REG_NUMBER_AMPL, FuncGroups.G3);
            map.m_Map.Add(RegFunc.REG_NUMBER_FIRST_PAUSE, FuncGroups.G3);
            map.m_Map.Add(RegFunc.REG_PLSPAUSEMAX, FuncGroups.G3);
            map.m_Map.Add(RegFunc.REG_PLSPWAIT, FuncGroups.G3);
            map.m_Map.Add(RegFunc.REG_PLSONMIN, FuncGroups.G3);
            map.m_Map.Add(RegFunc.REG_PLSONMAX, FuncGroups.G3);
            map.m_Map.Add(RegFunc.REG_PLSOFFMIN, FuncGroups.G3);
            map.m_Map.Add(RegFunc.REG_PLSOFFMAX, FuncGroups.G3);
            map.m_Map.Add(RegFunc.REG_PLSPAUSEMIN, FuncGroups.G3);
            map.m_Map.Add(RegFunc.REG_PLSENABLED, FuncGroups.G3);
            map.m_Map.Add(RegFunc.REG_TONWAIT, FuncGroups.G3);
            map.m_Map.Add(RegFunc.REG_TONPAUSE, FuncGroups.G3);
            map.m_Map.Add(RegFunc.REG_TONMIN, FuncGroups.G3);
            map.m_Map.Add(RegFunc.REG_TONSNR, FuncGroups.G3);
            map.m_Map.Add(RegFunc.REG_TONMINPAUSE, FuncGroups.G3);
            map.m_Map.Add(RegFunc.REG_TONTHR, FuncGroups.G3);
            map.m_Map.Add(RegFunc.REG_BIPMIN, FuncGroups.G3);
            map.m_Map.Add(RegFunc.REG_BIPMAX, FuncGroups.G3);
            map.m_Map.Add(RegFunc.REG_BIPPAUSEMIN, FuncGroups.G3);
            map.m_Map.Add(RegFunc.REG_BIPPAUSEMAX, FuncGroups.G3);
            map.m_Map.Add(RegFunc.REG_BEEPMIN, FuncGroups.G3);
            map.m_Map.Add(RegFunc.REG_BEEPMAX, FuncGroups.G3);
            map.m_Map.Add(RegFunc.REG_BEEPPAUSEMIN, FuncGroups.G3);
            map.m_Map.Add(RegFunc.REG_BEEPPAUSEMAX, FuncGroups.G3);
            map.m_Map.Add(RegFunc.REG_FUNC_GAIN, FuncGroups.G3);

            // пилот-сигналы
            map.m_Map.Add(RegFunc.REG_HWDOG_ENABLE, FuncGroups.G3);
            map.m_Map.Add(RegFunc.REG_HWR_ONOFF_VIS, FuncGroups.G3);
            map.m_Map.Add(RegFunc.REG_HWR_DURATION, FuncGroups.G3);
            map.m_Map.Add(RegFunc.REG_HWR_PERIOD, FuncGroups.G3);
            map.m_Map.Add(RegFunc.REG_HWR_AMPLITUDE, FuncGroups.G3);
            map.m_Map.Add(RegFunc.REG_PILOT_FREQ1, FuncGroups.G3);
            map.m_Map.Add(RegFunc.REG_PILOT_SNR1, FuncGroups.G3);
            map.m_Map.Add(RegFunc.REG_PILOT_THR1, FuncGroups.G3);
            map.m_Map.Add(RegFunc.REG_PILOT_FREQ2, FuncGroups.G3);
            map.m_Map.Add(RegFunc.REG_PILOT_SNR2, FuncGroups.G3);
            map.m_Map.Add(RegFunc.REG_PILOT_THR2, FuncGroups.G3);
            map.m_Map.Add(RegFunc.REG_PILOT_LIFTDELAY, FuncGroups.G3);
            map.m_Map.Add(RegFunc.REG_PILOT_HANGDELAY, FuncGroups.G3);
            map.m_Map.Add(RegFunc.REG_PILOT_RNGON, FuncGroups.G3);
            map.m_Map.Add(RegFunc.REG_PILOT_RNGTOUT, FuncGroups.G3);

            // обрыв линии
            map.m_Map.Add(RegFunc.REG_FUNC_BROKEN_LINE_INDICATOR, FuncGroups.G2);
            // As in H219D, the broken-line indicator is added only here and not in the main block,
            // so it appears once.
            map.m_Map.Add(RegFunc.REG_FUNC_BROKEN_LINE_THRESHOLD, FuncGroups.G3);

            // Для получения информации от DSP об значении сигналов на экстрасинале.
            map.m_Map.Add(RegFunc.REG_FUNC_EXTERN_SIGNAL_GET, FuncGroups.G2);
            // No REG_HR_* block follows, which is one of the two groups of keys this map lacks
            // compared with Analog.
            map.m_Map.Add(RegFunc.REG_FUNC_EXTERN_SIGNAL_SET, FuncGroups.G2);

            // диагностические параметры.
            map.m_Map.Add(RegFunc.REG_ERROR_DETECTED_TYPE, FuncGroups.G3);

            // Returns 108 entries, the last being the single diagnostic key
            // REG_ERROR_DETECTED_TYPE.
            return map;
        }

		// Список функций, поддерживаемых для цифровой карты H597.
		internal static RegFuncMaps CreateMapH597()
		{
            // Built on its own, yet its 59 entries are exactly the H199 list without the three
            // REG_LINE_CONNECT_* keys, in the same order and with the same groups. That is also
            // the H537 key set before its eight diagnostic additions. A change to the shared
            // entries has to be made here and in CreateMapH199 separately, because neither method
            // calls the other.
            RegFuncMaps map = new RegFuncMaps();

            map.m_Map.Add(RegFunc.REG_FUNC_PHONENUM, FuncGroups.G1);
            map.m_Map.Add(RegFunc.REG_FUNC_DURATION, FuncGroups.G1);
            map.m_Map.Add(RegFunc.REG_FUNC_LEVEL, FuncGroups.G1);
            map.m_Map.Add(RegFunc.REG_FUNC_RECORD_ON, FuncGroups.G1);
            map.m_Map.Add(RegFunc.REG_FUNC_CHAN_NAME, FuncGroups.G2);
            map.m_Map.Add(RegFunc.REG_FUNC_CALL_DIRECTION_3POS, FuncGroups.G1);
            map.m_Map.Add(RegFunc.REG_FUNC_DIRECTION, FuncGroups.G1);
            // Unlike the analog-style lists, this one adds REG_FUNC_BROKEN_LINE_INDICATOR in the
            // main block and has no REG_FUNC_BROKEN_LINE_THRESHOLD entry.
            map.m_Map.Add(RegFunc.REG_FUNC_BROKEN_LINE_INDICATOR, FuncGroups.G2); 
            map.m_Map.Add(RegFunc.REG_FUNC_SAMPLE_RATE_INDICATOR, FuncGroups.G2);
            map.m_Map.Add(RegFunc.REG_FUNC_PAUSE, FuncGroups.G2);
            map.m_Map.Add(RegFunc.REG_FUNC_CHAN_ON, FuncGroups.G2);
            map.m_Map.Add(RegFunc.REG_FUNC_RECORD_FORMAT, FuncGroups.G2);
            map.m_Map.Add(RegFunc.REG_FUNC_START_STOP_CONDITION, FuncGroups.G2);
            map.m_Map.Add(RegFunc.REG_FUNC_ACS_THRESHOLD_START, FuncGroups.G2);
            map.m_Map.Add(RegFunc.REG_FUNC_ACS_THRESHOLD_STOP, FuncGroups.G2);
            map.m_Map.Add(RegFunc.REG_FUNC_ACS_TIMEOUT, FuncGroups.G2);
            map.m_Map.Add(RegFunc.REG_FUNC_FAX_FREQ, FuncGroups.G3);
            map.m_Map.Add(RegFunc.REG_FUNC_FAX_MINWIDTH, FuncGroups.G3);
            map.m_Map.Add(RegFunc.REG_FUNC_FAX_SIGNAL_NOICE, FuncGroups.G3);
            map.m_Map.Add(RegFunc.REG_FUNC_FAX_THRESHOLD, FuncGroups.G3);
            map.m_Map.Add(RegFunc.REG_FUNC_RECORD_AVAILABLE_DATAFORMAT, FuncGroups.G2);
            map.m_Map.Add(RegFunc.REG_FUNC_RECORD_MAXLEN, FuncGroups.G3);
            map.m_Map.Add(RegFunc.REG_FUNC_MINLEN_IN, FuncGroups.G3);
            map.m_Map.Add(RegFunc.REG_FUNC_MINLEN_OUT, FuncGroups.G3);
            map.m_Map.Add(RegFunc.REG_FUNC_PREALARM, FuncGroups.G3);
            map.m_Map.Add(RegFunc.REG_FUNC_SIZE_OVERLAP, FuncGroups.G3);
            map.m_Map.Add(RegFunc.REG_FUNC_STORE_MISSED_CALL, FuncGroups.G3);      
            map.m_Map.Add(RegFunc.REG_TONWAIT, FuncGroups.G3);
            map.m_Map.Add(RegFunc.REG_TONPAUSE, FuncGroups.G3);
            map.m_Map.Add(RegFunc.REG_TONMIN, FuncGroups.G3);
            map.m_Map.Add(RegFunc.REG_TONSNR, FuncGroups.G3);
            map.m_Map.Add(RegFunc.REG_TONMINPAUSE, FuncGroups.G3);
            map.m_Map.Add(RegFunc.REG_TONTHR, FuncGroups.G3);
            map.m_Map.Add(RegFunc.REG_FSK_ENABLE, FuncGroups.G3);
            map.m_Map.Add(RegFunc.REG_FSK_FREQ, FuncGroups.G3);
            map.m_Map.Add(RegFunc.REG_FSK_STARTMODE, FuncGroups.G3);
	        // The REG_AUTO_PN_* entries follow the FSK entries here, the same place they take in
	        // the H199 list.
	        map.m_Map.Add(RegFunc.REG_AUTO_PN_MODE, FuncGroups.G3);
            map.m_Map.Add(RegFunc.REG_AUTO_PN_SIGNOISE1, FuncGroups.G3);
            map.m_Map.Add(RegFunc.REG_AUTO_PN_SIGNOISE2, FuncGroups.G3);
            map.m_Map.Add(RegFunc.REG_AUTO_PN_THR, FuncGroups.G3);
            map.m_Map.Add(RegFunc.REG_AUTO_PN_TIMEOUT, FuncGroups.G3);
            map.m_Map.Add(RegFunc.REG_BEEP_FREQ, FuncGroups.G3);
            map.m_Map.Add(RegFunc.REG_BEEP_SGN_NOISE, FuncGroups.G3);
            map.m_Map.Add(RegFunc.REG_BEEP_THR, FuncGroups.G3);
            map.m_Map.Add(RegFunc.REG_AON_FREQ, FuncGroups.G3);
            map.m_Map.Add(RegFunc.REG_AON_SGN_NOISE, FuncGroups.G3);
            map.m_Map.Add(RegFunc.REG_AON_THR, FuncGroups.G3);
            map.m_Map.Add(RegFunc.REG_AON_GIVE, FuncGroups.G3);
            map.m_Map.Add(RegFunc.REG_START_STOP_BUSY_TONE, FuncGroups.G3);
            map.m_Map.Add(RegFunc.REG_START_STOP_RING, FuncGroups.G3); 
            map.m_Map.Add(RegFunc.REG_FUNC_PROTOCOL, FuncGroups.G3);
            map.m_Map.Add(RegFunc.REG_FUNC_PROTOCOL_AVAILABLE, FuncGroups.G3);
            // The REG_LINE_CONNECT_* entries that H199 has between REG_FUNC_PROTOCOL_AVAILABLE and
            // REG_ATS_CODING_LAW are left out here.
            map.m_Map.Add(RegFunc.REG_ATS_CODING_LAW, FuncGroups.G3);
            map.m_Map.Add(RegFunc.REG_ASII_CODER, FuncGroups.G3);
            map.m_Map.Add(RegFunc.REG_FUNC_NUMBER_SOLVER_DTMF_ANALYSIS, FuncGroups.G3);
            map.m_Map.Add(RegFunc.REG_FUNC_EXTERN_SIGNAL_GET, FuncGroups.G2);
            map.m_Map.Add(RegFunc.REG_FUNC_EXTERN_SIGNAL_SET, FuncGroups.G2);

            // Диагностические параметры, которые нужно получать "вслепую" через дескриптор.
            map.m_Map.Add(RegFunc.REG_CARD_DUMP, FuncGroups.G3);
            // The two diagnostic entries close the list as in CreateMapH199. Unlike CreateMapH537,
            // no REG_R*, REG_PV, REG_SV or REG_CARD_RAW_DUMP entries are added.
            map.m_Map.Add(RegFunc.REG_GET_CARD_VERSION, FuncGroups.G3);
            // Returns a new 59-entry map that is independent of every other factory's result.
            return map;
		}

    }
}
