// Stand-in for the MobileCore offerwall and slider plug-in for Android, and the JVM attach call: the wall
// gets ready on a later frame and widget settings are kept; nothing is shown.
using System.Collections.Generic;
using UnityEngine;

namespace UnityAndroid
{
	public class MobilecoreAndroid
	{
		readonly GameObject listener;
		bool offerwallReady;
		public int offerwallShown, offersRefreshed;
		public bool showOfferwallOnExit, sliderOpen;
		public string emphasizedWidget;
		public readonly Dictionary<string, string> widgetIcons = new Dictionary<string, string>();
		public readonly HashSet<string> visibleWidgets = new HashSet<string>();
		readonly Dictionary<string, string> widgetTexts = new Dictionary<string, string>();

		public MobilecoreAndroid(GameObject listener) { this.listener = listener; }

		/// <summary>The wall gets ready, and OnOfferWallReady is sent to the listening object.</summary>
		public void AddOnOfferwallReadyListener(bool enabled)
		{
			Engine.Later(() =>
			{
				offerwallReady = true;
				if (listener) listener.SendMessage("OnOfferWallReady");
			});
		}

		public void ShowOfferwallOnExit(bool show) { showOfferwallOnExit = show; }
		public bool isOfferwallReady() { return offerwallReady; }
		public void ShowOfferwall() { offerwallShown++; }
		public void RefreshOffers() { offersRefreshed++; }
		public void setWidgetTextProperty(string widgetId, string textField, string text) { widgetTexts[widgetId + "/" + textField] = text; }
		public string getWidgetTextProperty(string widgetId, string textField) { return widgetTexts.TryGetValue(widgetId + "/" + textField, out var t) ? t : null; }
		public void setWidgetIconResource(string widgetId, string iconName) { widgetIcons[widgetId] = iconName; }
		public void showWidget(string widgetId) { visibleWidgets.Add(widgetId); }
		public void hideWidget(string widgetId) { visibleWidgets.Remove(widgetId); }
		public void setEmphasizedWidget(string widgetId) { emphasizedWidget = widgetId; }
		public void openSliderMenu(bool animate) { sliderOpen = true; }
		public void closeSliderMenu(bool animate) { sliderOpen = false; }
		public void toggleSliderMenu(bool animate) { sliderOpen = !sliderOpen; }
	}

	public static class JavaVM
	{
		public static void AttachCurrentThread() { }
	}
}
