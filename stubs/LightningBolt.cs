// Stand-in for the DigitalRuby.LightningBolt plug-in, which the scripts only name in a `using`.
namespace DigitalRuby.LightningBolt
{
    public class LightningBoltScript : UnityEngine.MonoBehaviour
    {
    }
}
