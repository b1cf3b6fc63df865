using UnityEngine;

/// <summary>
/// The laser vehicles: they fire as a TankController does; EnhanceFeatures looks them up by this
/// name.
/// </summary>
public class LeaserController : TankController
{
}
