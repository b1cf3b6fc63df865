// Stand-in for the lightning-effect plug-in, which these machines lack. EnhanceFeatures imports its
// namespace and calls nothing in it.
namespace DigitalRuby.ThunderAndLightning
{
    internal class ThunderAndLightningPlaceholder
    {
    }
}
