/*
 * Declares one contract: a bool-returning ValidateAllFields method for implementers.
 */
namespace ArGui
{
    interface Validator
    {
        bool ValidateAllFields();
    }
}
