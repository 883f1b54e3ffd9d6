using System;
using System.Drawing;

namespace CydeDor {
    /// <summary>
    /// 受信したチャット メッセージやユーザ名に付与する文字色を持つイベント オブジェクト
    /// </summary>
    public class ChatEventArgs : EventArgs {
        /// <summary>
        /// All four fields are set only in the constructor and exposed through getters alone, so an
        /// instance never changes after it is raised.
        /// </summary>
        private ChatMessage message;
        private Color userNameColor;
        private Color messageColor;
        /// <summary>
        /// 他の人から受け取ったメッセージならtrue、自分で入力したメッセージならfalse
        /// </summary>
        private bool isMessageReceived;

        /// <summary>
        /// 他の人から受け取ったメッセージならtrue、自分で入力したメッセージならfalse
        /// </summary>
        public bool IsMessageReceived {
            get { return isMessageReceived; }
        }
        /// <summary>
        /// ユーザ名に付与する色
        /// </summary>
        public Color UserNameColor {
            get { return userNameColor; }
        }
        /// <summary>
        /// メッセージに付与する色
        /// </summary>
        public Color MessageColor {
            get { return messageColor; }
        }
        /// <summary>
        /// チャットメッセージ
        /// </summary>
        public ChatMessage Message {
            get { return message; }
        }
        /// <summary>
        /// ユーザ名とメッセージ本文の色を指定する場合に使用するコンストラクタ
        /// </summary>
        /// <param name="message">チャット メッセージ</param>
        /// <param name="userNameColor">ユーザ名に付与する色</param>
        /// <param name="messageColor">メッセージ本文に付与する色</param>
        /// <param name="isMessageReceived">他の人から受け取ったメッセージならtrue、自分で入力したメッセージならfalse</param>
        public ChatEventArgs(ChatMessage message, Color userNameColor, Color messageColor, bool isMessageReceived) {
            // The message is stored as given with no null check, so handlers reading Message may
            // get null if the caller passed it.
            this.message = message;
            this.userNameColor = userNameColor;
            this.messageColor = messageColor;
            this.isMessageReceived = isMessageReceived;
        }
        /// <summary>
        /// ユーザ名とメッセージ本文の色を指定する場合に使用するコンストラクタ
        /// </summary>
        /// <param name="message">チャット メッセージ</param>
        /// <param name="userNameColor">ユーザ名に付与する色</param>
        /// <param name="messageColor">メッセージ本文に付与する色</param>
        public ChatEventArgs(ChatMessage message, Color userNameColor, Color messageColor)
            : this(message, userNameColor, messageColor, false) {
        }
    }
}
