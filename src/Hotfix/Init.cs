/*
 * Entry points for the host. Start raises the show-main-panel event and logs any exception instead
 * of rethrowing it. Update and FixedUpdate forward each frame to the event system, and quitting
 * closes Game.
 */
using System;
using ETModel;

namespace ETHotfix
{
    /// <summary>
    /// 热更层入口, 由宿主(Unity的Init)调用
    /// </summary>
    public static class Init
    {
        public static void Start()
        {
            try
            {
                Game.EventSystem.Run(EventIdType.ShowMainPanelEvent);
            }
            catch (Exception e)
            {
                Log.Error(e);
            }
        }

        public static void Update()
        {
            Game.EventSystem.Update();
        }

        public static void FixedUpdate()
        {
            Game.EventSystem.FixedUpdate();
        }

        public static void OnApplicationQuit()
        {
            Game.Close();
        }
    }
}
