// Stand-in for the Particle Playground plugin's event particle, the argument type of the
// OnPlaygroundParticle delegate in src/ParticlePlayground/Enums_PlaygroundC.cs. Nothing raises it.
namespace ParticlePlayground
{
	public class PlaygroundEventParticle
	{
	}
}
