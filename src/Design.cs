/*
 * Declares two attributes with no members, so they carry no data of their own.
 */
namespace DevExpress.Web.Design {
	using System;

	public class AutoFormatEnableAttribute : Attribute {
	}
	public class AutoFormatDisableAttribute : Attribute {
	}
}
