/*
 * Button states where Invalid is 0 and is therefore the default value.
 */
namespace UILogic
{
    public enum ButtonState
    {
        Invalid,
        Challenge,
        Quicken
    }
}
