/*
 * Runs PrepareEditValue on each command-line argument through a TextBoxProperties owned by a new
 * ASPxEdit, and prints each argument beside its result, with null printed as null.
 */
namespace Example {
	using System;
	using DevExpress.Web.ASPxEditors;

	class TextBoxProperties : EditProperties {
		public TextBoxProperties(ASPxEdit owner)
			: base(owner) {
		}
	}
	static class Program {
		static void Main(string[] args) {
			TextBoxProperties properties = new TextBoxProperties(new ASPxEdit());
			foreach(string arg in args) {
				object value = arg;
				properties.PrepareEditValue(ref value);
				Console.WriteLine("\"{0}\" -> {1}", arg, value ?? "null");
			}
		}
	}
}
