namespace Chronos
{
	/// <summary>
	/// How an area clock's time scale combines with the world time scale.
	/// </summary>
	public enum ClockBlend
	{
		//Apply world time scale to local time this equation: localTimeScale * worldTimeScale
		Multiplicative,
		//Apply world time scale to local time this equation: localTimeScale + worldTimeScale
		Additive,
	}

	/// <summary>
	/// Which time scale a timeline follows.
	/// </summary>
	public enum TimelineMode
	{
		//The timeline will ignore global timescale modification and use its own clock for time management.
		//local speed = localTimeScale
		Local,
		//The timeline will ignore local timescale modification and use the global timekeeper time provider for time management.
		//local speed = globalTimeScale
		Global,
	}
	
	/// <summary>
	/// Names for time-scale ranges; a negative scale means time runs backward.
	/// </summary>
	public enum TimeState
	{
		//timeScale @ > 1
		Accelerated,
		//timeScale = 1
		Normal,
		//timeScale @ 0 < x < 1
		Slowed,
		//timeScale = 0
		Paused,
		//timeScale @ < 0
		Reversed,
	}

    public enum AreaClockMode
	{
		/// <summary>
		/// Applies the clock's scale as soon as the timeline enters the area.
		/// </summary>
		Instant,
		PointToEdge, //the global timeScale is set to 0 and back to 1 as the timeline moves into the area.
		DistanceFromEntry, //makes the clock timeScale depend on the timeline position in it.
	}
	
	/// <summary>
	/// Clock that affects timelines inside a region of space.
	/// </summary>
	public interface IAreaClock
	{
		void Release (Timeline timeline);
		void ReleaseAll ();
		/// <summary>
		/// Says whether a world-space point is inside the area.
		/// </summary>
		bool ContainsPoint (UnityEngine.Vector3 point);
		/// <summary>
		/// Scale this area applies to the given timeline.
		/// </summary>
		float TimeScale (Timeline timeline);
		float timeScale { get; }
		AreaClockMode mode { get; }
		ClockBlend innerBlend { get; set; }
	}

	/// <summary>
	/// How to react when a rule is broken.
	/// </summary>
	public enum Severity
	{
		//do nothing
		Ignore,
		//log and warn
		Warn,
		//log and exception
		Error,
	}
}
