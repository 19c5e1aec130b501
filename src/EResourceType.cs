/// <summary>
/// Kind of one part of a resource, as the ResourcesType column of the ResourcesDetail table holds
/// it. The named kinds are the ones the code treats apart: particle effects are played rather than
/// drawn, and plane textures keep their own depth. Every other value is drawn as a sprite of the
/// row's atlas.
/// </summary>
public enum EResourceType
{
	E_RES_PARTICLE_EFFECT = 2,
	E_RES_PLANE_TEXTURE = 3,
}
