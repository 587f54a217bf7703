/*
 * Declares an enum in the Particle namespace that has no members.
 */
namespace Particle
{
	public enum ParticleName {
	}
}
