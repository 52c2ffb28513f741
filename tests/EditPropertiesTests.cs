/*
 * The test class acts as an owner and counts its Changed calls. A nested EditProperties subclass
 * is the object under test. The tests check that the inplace flag follows the owner's mode, that
 * only an empty string becomes null, that the shortcut properties return the same objects as their
 * sources, that Assign inside an update reaches the owner once, and that values survive a
 * view-state round trip.
 */
namespace DevExpress.Web.ASPxEditors {
	using System.Web.UI;
	using DevExpress.Web.ASPxClasses;
	using Xunit;

	public class EditPropertiesTests : IPropertiesOwner {
		int changes;
		class Properties : EditProperties {
			public Properties(IPropertiesOwner owner)
				: base(owner) {
			}
		}
		void IPropertiesOwner.Changed(PropertiesBase properties) {
			changes++;
		}
		[Fact]
		public void OwnerSetsInplaceFlag() {
			// A null owner and a standalone owner both give a non-inplace validation object.
			Assert.False(new Properties(null).ValidationSettings.IsInplace);
			Assert.False(new Properties(new ASPxEdit()).ValidationSettings.IsInplace);
			Assert.True(new Properties(new ASPxEdit { InplaceMode = EditorInplaceMode.Inplace }).ValidationSettings.IsInplace);
		}
		[Fact]
		public void OnlyEmptyStringBecomesNull() {
			Properties properties = new Properties(null);
			// number holds a boxed int 0; only "" becomes null, while " " and 0 pass through
			// unchanged.
			object empty = "", space = " ", number = 0;
			properties.PrepareEditValue(ref empty);
			properties.PrepareEditValue(ref space);
			properties.PrepareEditValue(ref number);
			Assert.Equal(new object[] { null, " ", 0 }, new[] { empty, space, number });
			properties.ConvertEmptyStringToNull = false;
			empty = "";
			properties.PrepareEditValue(ref empty);
			Assert.Equal("", empty);
		}
		[Fact]
		public void PartsComeFromTheirSources() {
			Properties properties = new Properties(null);
			Assert.Same(properties.Styles.ReadOnly, properties.ReadOnlyStyle);
			Assert.Same(properties.Styles.Focused, properties.FocusedStyle);
			Assert.Same(properties.Styles.Invalid, properties.InvalidStyle);
			properties.EnableFocusedStyle = false;
			Assert.False(properties.Styles.EnableFocusedStyle);
			Assert.Equal(-1, properties.EditingRowVisibleIndex);
			Assert.Same(Assert.IsType<EditorCaptionSettings>(properties.CaptionSettings), properties.CaptionSettings);
			Assert.Same(Assert.IsType<EditClientSideEvents>(properties.ClientSideEventsInternal), properties.ClientSideEventsInternal);
		}
		[Fact]
		public void AssignReachesOwnerOnceAtEndUpdate() {
			Properties source = new Properties(null), target = new Properties(this);
			source.ConvertEmptyStringToNull = false;
			source.EditingRowVisibleIndex = 4;
			// This runs outside an update bracket, so it reaches the owner at once and changes
			// becomes 1.
			target.EnableFocusedStyle = false;
			target.BeginUpdate();
			// Changes made inside the bracket are held back, so changes stays 1 until EndUpdate.
			target.Assign(new EditorStyles(null));
			target.Assign(source);
			Assert.Equal(1, changes);
			target.EndUpdate();
			Assert.Equal(2, changes);
			Assert.False(target.ConvertEmptyStringToNull);
			Assert.Equal(4, target.EditingRowVisibleIndex);
		}
		[Fact]
		public void ViewStateSurvivesPostback() {
			Properties properties = new Properties(null), loaded = new Properties(null);
			((IStateManager)properties).TrackViewState();
			properties.ConvertEmptyStringToNull = false;
			properties.EditingRowVisibleIndex = 5;
			((IStateManager)loaded).LoadViewState(((IStateManager)properties).SaveViewState());
			Assert.False(loaded.ConvertEmptyStringToNull);
			Assert.Equal(5, loaded.EditingRowVisibleIndex);
		}
	}
}
