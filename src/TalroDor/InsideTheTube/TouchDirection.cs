/*
 * Names the screen side being held, or none when released.
 */
namespace TalroDor.InsideTheTube {
	public enum TouchDirection { none, left, right }
}
