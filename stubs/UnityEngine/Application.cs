// Stand-in for UnityEngine's Application: Quit() raises the quitting event; the host ends its loop on it (the process is not killed).
using System;

namespace UnityEngine
{
    public static class Application
    {
        public static event Action quitting;

        public static void Quit()
        {
            quitting?.Invoke();
        }
    }
}
