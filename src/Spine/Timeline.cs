/*
 * Contract for applying a timeline to a skeleton between lastTime and time.
 */
namespace Spine {
	public interface Timeline {
		void Apply (Skeleton skeleton, float lastTime, float time, ExposedList<Event> events, float alpha);
	}
}
