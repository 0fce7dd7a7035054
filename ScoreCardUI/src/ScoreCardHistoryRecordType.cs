/*
 * Lists the kinds of entries a score card history record can represent.
 */
namespace ScoreCardUI
{
    public enum ScoreCardHistoryRecordType
    {
        Created,
        Changed,
        GlobalHeader,
        BlockHeader,
        BlockParameterInfo,
        GlobalParameterInfo,
        AddComment,
        DeleteComment
    }
}
