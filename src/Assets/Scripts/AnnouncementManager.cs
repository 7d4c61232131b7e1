/*
 * Lazily creates one shared AnnouncementManager on first read of Instance and sends each
 * announcement string to the Unity console through Debug.Log.
 */
using UnityEngine;

namespace Assets.Scripts
{
    class AnnouncementManager
    {
        private static AnnouncementManager _instance;
	    /// <summary>
	    /// The constructor is public, so callers can still create instances separate from the one
	    /// Instance returns.
	    /// </summary>
	    public AnnouncementManager()
	    {
	    }
    
        public static AnnouncementManager Instance
	    {
	        get
	        {
                if (_instance == null)
                {
                    _instance = new AnnouncementManager();
                }
                return _instance;
            }
 	    }

        public void MakeAnnouncement(string announcement)
        {
            Debug.Log(announcement);
        }
    }
}
