/*
 * Lists function item step and option names, and ToString returns each name exactly as spelled.
 */
namespace FENTATIA.Model.Common
{
	public enum FuntionItemStepAndOptionsName
	{
		/// <summary>
		/// Values count from zero in order, so an inserted member shifts all later ones.
		/// </summary>
		override_low,
		override_high,
		celsius_degrees,
		farenait_degrees,
		enable,
		input_100P,
		input_off,
		inputs_s1_on_down,
		input_s1_on_off_up_down,
		inputs_s1_on_up,
		input_s1_on_up_down,
		input_s2_on_down,
		input_s2_on_up,
		input_s2_on_up_down,
		input_s3_on_up_down,
		input_s4_on_up_down,
		input_s5_on_up_down,
		lux
	}
}
