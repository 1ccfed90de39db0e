/*
 * Shows Unity's log output in a draggable in-game IMGUI window, opened and closed by m_key or an
 * on-screen button. A log callback registered in OnEnable feeds handleLog, which appends each
 * message to a list and counts it in a dictionary whose comparer matches on type, text and stack
 * trace. OnEnable runs after Awake, so the collections exist before the first message arrives. The
 * window shows either one row per distinct message with its repeat count and stack trace, or every
 * message's text in the list's order. Clear empties both stores.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

namespace Helper
{
    /// <summary>
    /// A console to display Unity's debug logs in-game.
    /// </summary>
    public class Console : MonoBehaviour
    {
        #region Private classes
        /// <summary>
        /// Holds one log message; the properties are set only by the constructor.
        /// </summary>
        private class ConsoleMessage
        {
            public ConsoleMessage(string message, string stackTrace, LogType type)
            {
                Message = message;
                StackTrace = stackTrace;
                Type = type;
            }


            public string Message { get; private set; }
            public string StackTrace { get; private set; }
            public LogType Type { get; private set; }
        }

        /// <summary>
        /// Lets separate ConsoleMessage instances with identical contents count as one dictionary
        /// key.
        /// </summary>
        private class ConsoleMessageComparer : EqualityComparer<ConsoleMessage>
        {
            #region Constructors

            public ConsoleMessageComparer()
            {
            }

            #endregion

            #region Public methods

            public override bool Equals(ConsoleMessage message1, ConsoleMessage message2)
            {
                if (message1.Type != message2.Type)
                {
                    return false;
                }

                if (message1.Message != message2.Message)
                {
                    return false;
                }

                if (message1.StackTrace == message2.StackTrace)
                {
                    return true;
                }

                return false;
            }

            /// <summary>
            /// Hashes the same three fields that Equals compares, so equal messages land in the
            /// same bucket; unchecked lets the multiply-and-add wrap on overflow.
            /// </summary>
            public override int GetHashCode(ConsoleMessage message)
            {
                unchecked
                {
                    int hash = 13;
                    hash = hash * 7 + message.Message.GetHashCode();
                    hash = hash * 7 + message.StackTrace.GetHashCode();
                    hash = hash * 7 + message.Type.GetHashCode();

                    return hash;
                }
            }

            #endregion
        }
        #endregion

        #region Constants

        /// <summary>
        /// Pixel inset of the console window from every screen edge.
        /// </summary>
        private const uint   MARGIN  = 20;
        #endregion

        #region Public properties

        /// <summary>
        /// Key to show/hide console.
        /// </summary>
        public KeyCode m_key;
        #endregion

        #region Private variables

        /// <summary>
        /// Every message in arrival order; used by the expanded view.
        /// </summary>
        private List<ConsoleMessage> m_consoleEntries;
		/// <summary>
		/// Number of times each distinct message has arrived; used by the collapsed view.
		/// </summary>
		private Dictionary<ConsoleMessage, uint> m_numberOfSameEntries;
        private bool                 m_displayConsole;
        private bool                 m_collapseSameEntries;

        /// <summary>
        /// Reassigned from GUILayout.Window each frame, so a dragged position is kept.
        /// </summary>
        private Rect       m_windowSize;
        private GUIContent m_clearLabel;
        private GUIContent m_collapseLabel;
        private GUIContent m_consoleLabel;
        private Vector2    m_scrollPos;
        #endregion

        #region MonoBehaviour methods

        void OnEnable()
        {
            Application.RegisterLogCallback(handleLog);
        }

        void OnDisable()
        {
            // Passing null removes the handler, so no messages are recorded while the component is
            // disabled.
            Application.RegisterLogCallback(null);
        }

        void Awake()
        {
            // On a 1920×1080 screen this gives a 1880×1040 window at (20, 20).
            m_windowSize         = new Rect(MARGIN, MARGIN, Screen.width - (2 * MARGIN), Screen.height - (2 * MARGIN));
            m_consoleLabel       = new GUIContent("Open",     "Open or close the console.");
            m_clearLabel         = new GUIContent("Clear",    "Clear the console.");
            m_collapseLabel      = new GUIContent("Collapse", "Hide repeated messages.");
            m_consoleEntries     = new List<ConsoleMessage>();
            m_numberOfSameEntries = new Dictionary<ConsoleMessage, uint>(new ConsoleMessageComparer());
            // The collapsed view is the starting view.
            m_collapseSameEntries   = true;
        }

        void Update()
        {
            if (Input.GetKeyDown(m_key))
            {
                m_displayConsole = !m_displayConsole;
                m_consoleLabel.text = m_displayConsole ? "Close" : "Open";
            }
        }

        void OnGUI()
        {
            // The button is drawn even while the console is closed and toggles the same flag as
            // the key.
            if (GUILayout.Button(m_consoleLabel))
            {
                m_displayConsole = !m_displayConsole;
                m_consoleLabel.text = m_displayConsole ? "Close" : "Open";
            }

            if (!m_displayConsole)
            {
                return;
            }
                
            m_windowSize = GUILayout.Window(0, m_windowSize, consoleWindow, "Console");
        }
        #endregion

        #region Console window
        private void consoleWindow(int windowID)
        {
            m_scrollPos = GUILayout.BeginScrollView(m_scrollPos);
            if (m_collapseSameEntries)
            {
                foreach (var entry in m_numberOfSameEntries)
                {
                    var message = entry.Key;
                    switch (message.Type)
                    {
                        case LogType.Error:
                        case LogType.Exception:
                            GUI.contentColor = Color.red;
                            break;

                        case LogType.Warning:
                            GUI.contentColor = Color.yellow;
                            break;

                        default:
                            GUI.contentColor = Color.white;
                            break;
                    }

                    GUILayout.BeginHorizontal();
                    // The minimum width leaves 100 pixels for the count box beside it.
                    GUILayout.Label(message.Message + "\n" + message.StackTrace, GUILayout.MinWidth(m_windowSize.width - 100));
                    GUILayout.Box(entry.Value.ToString(), GUILayout.MaxWidth(100));
                    GUILayout.EndHorizontal();
                }
            }
            else
            {
                foreach (var message in m_consoleEntries)
                {
                    switch (message.Type)
                    {
                        case LogType.Error:
                        case LogType.Exception:
                            GUI.contentColor = Color.red;
                            break;

                        case LogType.Warning:
                            GUI.contentColor = Color.yellow;
                            break;

                        default:
                            GUI.contentColor = Color.white;
                            break;
                    }

                    // The expanded view prints only the message text, without the stack trace.
                    GUILayout.Label(message.Message);
                }
            }

            // Resets the colour so the buttons below are not tinted by the last entry.
            GUI.contentColor = Color.white;
            GUILayout.EndScrollView();

            GUILayout.BeginHorizontal();
            if (GUILayout.Button(m_clearLabel))
            {
                m_consoleEntries.Clear();
                m_numberOfSameEntries.Clear();
            }
            m_collapseSameEntries = GUILayout.Toggle(m_collapseSameEntries, m_collapseLabel, GUILayout.ExpandWidth(false));
            GUILayout.EndHorizontal();

            // Only the top 20-pixel strip drags the window; the 10000 width spans any window size.
            GUI.DragWindow(new Rect(0, 0, 10000, 20));
        }

        private void handleLog(string message, string stackTrace, LogType type)
        {
            var entry = new ConsoleMessage(message, stackTrace, type);

            // Every message goes into the list, but the dictionary keeps one key per distinct
            // message. Logging the same error three times gives three list entries and one key
            // with a count of 3.
            m_consoleEntries.Add(entry);

			if (!m_numberOfSameEntries.ContainsKey(entry))
            {
                m_numberOfSameEntries.Add(entry, 1);
            }
            else
            {
                m_numberOfSameEntries[entry]++;
            }
        }
        #endregion
    }
}
