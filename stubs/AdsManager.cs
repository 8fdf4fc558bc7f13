// Stand-in for the ads service: no ad network, it records whether each banner and icon is shown (shown at first).
using System.Collections.Generic;

public class AdsManager {
	public static AdsManager instance = new AdsManager();
	public HashSet<int> hiddenBanners = new HashSet<int>(), hiddenIcons = new HashSet<int>();

	public void ctrlShowBanner (int id, bool show) { Show(hiddenBanners, id, show); }
	public void ctrlShowIcon (int id, bool show) { Show(hiddenIcons, id, show); }

	static void Show (HashSet<int> hidden, int id, bool show) {
		if (show) hidden.Remove(id); else hidden.Add(id);
	}
}
