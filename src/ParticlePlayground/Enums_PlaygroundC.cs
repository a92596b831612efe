/*
 * Enum and delegate types for the particle playground namespace, covering threading, particle
 * sources, events, sorting, turbulence, collision, brushes, splines and manipulators. None of the
 * enums set explicit values, so each member's number is its position counted from zero, and the
 * first member is the default of its type.
 */
using UnityEngine;

namespace ParticlePlayground {
	public enum ThreadMethod { NoThreads, OnePerSystem, OneForAll, Automatic }
	/// <summary>
	/// Inherit takes 0 here, so NoThreads is 1 while it is 0 in ThreadMethod; converting between
	/// the two by number does not keep the member name.
	/// </summary>
	public enum ThreadMethodLocal { Inherit, NoThreads, OnePerSystem, OneForAll }
	public enum ThreadMethodComponent { InsideParticleCalculation, OnePerSystem, OneForAll }
	
	public enum SOURCEC { State, Transform, WorldObject, SkinnedWorldObject, Script, Paint, Projection, Spline }
	public enum COLORSOURCEC { Source, LifetimeColor, LifetimeColors }
	
	public enum EVENTTYPEC { Birth, Death, Collision, Time }
	public enum EVENTBROADCASTC { Target, EventListeners, Both }
	public enum EVENTINHERITANCEC { User, Particle, Source }
	
	public enum LERPTYPEC { PositionColor, Position, Color }
	
	public enum PIXELMODEC { Bilinear, Pixel32 }
	public enum SORTINGC { Scrambled, ScrambledLinear, Burst, Linear, Reversed, NearestNeighbor, NearestNeighborReversed, Custom }
	public enum TARGETSORTINGC { Scrambled, Linear, Reversed }
	
	public enum TURBULENCETYPE { None, Simplex, Perlin }
	
	public enum VELOCITYBENDINGTYPEC { SourcePosition, ParticleDeltaPosition }
	
	public enum OVERFLOWMODEC { SourceTransform, World, SourcePoint }
	
	public enum COLLISIONTYPEC { Physics3D, Physics2D }
	
	public enum BRUSHDETAILC { Perfect, High, Medium, Low }
	
	public enum BezierMode { Aligned, Mirrored, Broken }
	
	public enum TRANSITIONTYPEC { Linear, EaseIn, EaseOut }
	public enum MANIPULATORPROPERTYTRANSITIONC { None, Lerp, Linear }
	/// <summary>
	/// None is 0, the default value, so an unset field of this type holds None.
	/// </summary>
	public enum MANIPULATORPROPERTYTYPEC { None, Color, Velocity, AdditiveVelocity, Size, Target, Death, Attractor, Gravitational, Repellent, LifetimeColor, Vortex, MeshTarget, SkinnedMeshTarget, Turbulence }
	public enum MANIPULATORTYPEC { None, Attractor, AttractorGravitational, Repellent, Property, Combined, Vortex }
	public enum MANIPULATORSHAPEC { Sphere, Box }
	
	public enum ONDONE { Inactivate, Destroy }
	
	public enum VALUEMETHOD { Constant, RandomBetweenTwoValues }
	
	/// <summary>
	/// Inherit shifts the other members by one against TRANSITIONTYPEC: Linear is 0 there and 1
	/// here.
	/// </summary>
	public enum INDIVIDUALTRANSITIONTYPEC { Inherit, Linear, EaseIn, EaseOut }
	
	/// <summary>
	/// Callback type that receives one PlaygroundEventParticle and returns nothing.
	/// </summary>
	public delegate void OnPlaygroundParticle (PlaygroundEventParticle particle);
	
}
