/*
 * Holds one string identifier as a settable property, with no other state.
 */
namespace Allemex.Communication.VO.P8.A0551E621
{

public class OutlistVO
{
    public string FrCltFxTnAplyID
    { get; set; }
}
}
