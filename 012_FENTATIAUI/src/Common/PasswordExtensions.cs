using DevExpress.Xpf.Editors;
using System;
using System.Text.RegularExpressions;

namespace FENTATIA.UI.Common
{
	/// <summary>
	/// Estensioni per verifica qualità delle password.
	/// </summary>
	public static class PasswordExtensions
	{
		/// <summary>
		/// Lunghezza minima password.
		/// </summary>
		public const Int32 PasswordRequiredLength = 12;

		/// <summary>
		/// OOttiene la forza della password.
		/// </summary>
		/// <param name="password">La password.</param>
		/// <returns>La forza della password.</returns>
		public static PasswordStrength GetPasswordStrength(this String password)
		{
			// The score runs from 1 to 5, and the password must not be null. For example
			// "Abcdefghijk1!" scores 5 (length 13, digit, both cases, symbol) and is Strong.
			Int32 strengthScore = 1;

			if (password.Length >= PasswordRequiredLength)
			{
				strengthScore++;
			}

			// Matches whenever any digit appears, because the optional decimal part does not
			// affect IsMatch.
			if (Regex.IsMatch(password, "[0-9]+(\\.[0-9][0-9]?)?", RegexOptions.ECMAScript))
			{
				strengthScore++;
			}

			if (Regex.IsMatch(password, "^(?=.*[a-z])(?=.*[A-Z]).+$", RegexOptions.ECMAScript))
			{
				strengthScore++;
			}

			if (Regex.IsMatch(password, "[!,@,#,$,%,^,&,*,?,_,~,-,£,(,)]", RegexOptions.ECMAScript))
			{
				strengthScore++;
			}

			// A score of 1 is Minimum, 2 or 3 Weak, 4 Medium and 5 Strong.
			if (strengthScore < 2)
			{
				return PasswordStrength.Minimum;
			}
			if (strengthScore < 4)
			{
				return PasswordStrength.Weak;
			}
			if (strengthScore < 5)
			{
				return PasswordStrength.Medium;
			}
			return PasswordStrength.Strong;
		}

		/// <summary>
		/// The requirements the password editor lists while a password does not meet them.
		/// </summary>
		[Flags]
		public enum PasswordRequirements
		{
			None = 0,
			Length = 1,
			Numeric = 1 << 1,
			UpLow = 1 << 2,
			Special = 1 << 3
		}

		/// <summary>
		/// Gets the strength from the requirements the password meets (the same checks as above,
		/// with the given minimum length): one or none is Weak, two Fair, three Good, all four Strong.
		/// unmetRequirements gets those it does not meet yet.
		/// </summary>
		public static PasswordStrength GetPasswordStrength(this String password, out PasswordRequirements unmetRequirements, Int32 minimumLength)
		{
			unmetRequirements = PasswordRequirements.None;
			if (password.Length < minimumLength)
			{
				unmetRequirements |= PasswordRequirements.Length;
			}
			if (!Regex.IsMatch(password, "[0-9]+(\\.[0-9][0-9]?)?", RegexOptions.ECMAScript))
			{
				unmetRequirements |= PasswordRequirements.Numeric;
			}
			if (!Regex.IsMatch(password, "^(?=.*[a-z])(?=.*[A-Z]).+$", RegexOptions.ECMAScript))
			{
				unmetRequirements |= PasswordRequirements.UpLow;
			}
			if (!Regex.IsMatch(password, "[!,@,#,$,%,^,&,*,?,_,~,-,£,(,)]", RegexOptions.ECMAScript))
			{
				unmetRequirements |= PasswordRequirements.Special;
			}

			Int32 met = 4;
			foreach (PasswordRequirements requirement in new[] { PasswordRequirements.Length, PasswordRequirements.Numeric, PasswordRequirements.UpLow, PasswordRequirements.Special })
			{
				if (unmetRequirements.HasFlag(requirement))
				{
					met--;
				}
			}
			switch (met)
			{
				case 4:
					return PasswordStrength.Strong;
				case 3:
					return PasswordStrength.Good;
				case 2:
					return PasswordStrength.Fair;
				default:
					return PasswordStrength.Weak;
			}
		}
	}
}
