/*
 * Describes one diagnostic read from a module: where it starts in memory, how wide it is, which
 * bits to look at and which value means the error is present. Validate masks an incoming value
 * with BitValue and matches the result against the ErrorValue inherited from
 * DiagnosticInfoDigital. ErrorsType lists the diagnostic kinds by numeric code.
 */
namespace FENTATIA.Model.Diagnostics
{
	using System;

	public class DiagnosticInfoDigitalModule : DiagnosticInfoDigital
	{
		/// <summary>
		/// Each value is a byte count: Byte 1, Word 2, DWord 4, QWord 8.
		/// </summary>
		public enum DataLength
		{
			Byte = 1,
			Word = 2 * Byte,
			DWord = 2 * Word,
			QWord = 2 * DWord
		}

        /// <summary>
        /// Codes run from 1 to 48 and resume at 64; no member has a value from 49 to 63, so casting
        /// such a number gives an unnamed value.
        /// </summary>
        public enum ErrorsType
        {
            shortcircuit_hw_protection = 1,
            shortcircuit_sw_protection = 2,
            load_not_present = 3,
            dali_lamp_failure = 4,
            dali_network_shorted = 5,
            critical_current_overload = 6,
            inverted_dupline_modules = 7,
            battery_low = 8,
            battery_not_present = 9,
            sensor_dirty = 10,
            hardware_error = 11,
            presence = 12,
            voltage = 13,
            quality_index = 14,
            wrong_connection = 15,
            short_circuit = 16,
            overload_warning = 17,
            overload_protection = 18,
            peak_over_supply = 19,
            voltage_bus_repeated = 20,
            current_bus_repeated = 21,
            pd_voltage_threshold = 22,
            over_temperature = 23,
            over_voltage = 24,
            over_peak = 25,
            battery_level = 26,
            configuration_ok = 27,
            current = 28,
            error_counter = 29,
            pull_down_level = 30,
            quality_index_submaster = 31,
            errors = 32,
            null_cp_address = 33,
            startup = 34,
            cross_talk = 35,
            unstable = 36,
            pow_voltage_drop = 37,
            d_voltage_drop = 38,
            base_holder_fault = 39,
            local_button_fault = 40,
            calibration_error = 41,
            remote_calibration = 42,
            local_calibration = 43,
            dali_ballast_no_answer = 44,
            display_disconnected = 45,
            display_not_correct = 46,
            module_power_up = 47,
            sensor_error = 48,
            module_not_connected = 64,
            diagnostic_dali_t8 = 65,
            diagnostic_dali_t8_master = 66,
            diagnostic_timestamp = 67,
            diagnostic_lora_autoscan_in_progress = 68,
            diagnostic_lora_no_meter_connected = 69,
            diagnostic_lora_invalid_meter = 70,
            diagnostic_lora_timestamp = 71,
            diagnostic_lora_invalid_meter_setup = 72,
            diagnostic_lora_rssi = 73
        }

		public DiagnosticInfoDigitalModule()
		{
		}

		public DiagnosticInfoDigitalModule(int memoryStartAddress, DataLength length, double errorValue)
			: base(errorValue)
		{
			MemoryStartAddress = memoryStartAddress;
			DatLenght = length;
		}

		/// <summary>
		/// Chains to the three-argument constructor, so address, length and ErrorValue are set
		/// before BitValue.
		/// </summary>
		public DiagnosticInfoDigitalModule(int memoryStartAddress, DataLength length, double errorValue,int bitValue)
			: this(memoryStartAddress, length, errorValue)
		{
			BitValue = bitValue;
		}

		public DataLength DatLenght { get; set; }

		public int MemoryStartAddress { get; set; }

		/// <summary>
		/// Mask used by Validate; left at its default of 0, the masked result is always 0 and
		/// Validate matches only when ErrorValue is 0.
		/// </summary>
		public int BitValue { get; set; }

		internal override bool Validate(object newValue)
		{
			bool isValid = false;
            // Example: BitValue 0x04 and newValue 0x0C give 0x04 & 0x0C = 4, valid only if
            // ErrorValue is 4. Convert.ToInt32 turns null into 0 and throws on a value it cannot
            // convert. The int result is compared exactly with the double, so a fractional
            // ErrorValue never matches.
            if ((Convert.ToInt32(this.BitValue) & Convert.ToInt32(newValue)) == this.ErrorValue) isValid = true;

            return isValid;
		}
	}
}
