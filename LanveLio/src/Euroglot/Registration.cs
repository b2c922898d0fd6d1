/*
 * Keeps one lazily created instance that holds the licensee name and the active and available
 * codes loaded from the library.
 */
using System.Collections.Generic;
using System.Windows.Forms;
using Microsoft.Win32;
using LanveLio.Euroglot.Types;

namespace LanveLio.Euroglot
{
	class Registration {
		//	Members
		private string licenseeName;
		private EuroglotLib lib;
		private static Registration instance;
		private List<FlexNetCode> codes;
		private List<FlexNetCode> availableCodes;
		bool? canAlter = null;

		//	Constructor
		private Registration() {
			lib = Euroglot.Library;
			codes = new List<FlexNetCode>();
			availableCodes = new List<FlexNetCode>();
			// Each call replaces both lists with new ones from the library, so lists obtained
			// earlier through Codes keep their old contents.
			FillCodes();
			licenseeName = "";
		}

		//	Singleton
		public static Registration Instance() {
			if (instance == null) {
				instance = new Registration();
			}
			return instance;
		}

		//	Properties
		public List<FlexNetCode> Codes {
			get { return codes; }
		}

		public List<FlexNetCode> AvailableCodes {
			get {return availableCodes;}
		}

		/// <summary>
		/// True only when no active code is non-trial, so an empty code list also counts as trial.
		/// </summary>
		public bool IsTrial{
			get {
				bool isTrial = true;
				foreach (FlexNetCode code in codes) {
					if (!code.IsTrial) isTrial = false;
				}
				return isTrial;
			}

		}

		public string LicenseeName {
			get {return licenseeName;}
			set {licenseeName = value;}
		}

		/// <summary>
		/// canAlter is only ever set to true here, so this always returns true.
		/// </summary>
		public bool CanAlterRegistration {
			get {
				if (canAlter == null) canAlter = true;
				return (bool)canAlter && canAlter != null;
			}
		}

		public bool HaveRegistrations(){
			return Codes.Count > 0;
		}

		public void FillCodes() {
			codes = lib.GetActiveCodes();
			availableCodes = lib.GetAvailableCodes();
		}
	}
}
