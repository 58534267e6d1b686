/*
 * Declares toasts, popup dialogs and exit confirmation; each On method takes the same parameters
 * as one event, and the ShowPopups callback string reappears in the dialog callbacks.
 */
using System;
using UnityEngine;

namespace CyraTo.Common
{
    public interface ISupport
    {
        event Action<string> DialogEscape;
        event Action<int, string> DialogClickBut;
        event Action<int> TryQuitApp;
        void ShowToast(int _showTime, string _message);
        /// <summary>
        /// Overloads differ only in how many button labels they take: one, two or three.
        /// </summary>
        void ShowPopups(string _callBackParams, string _title, string _mess, string _butYes);
        void ShowPopups(string _callBackParams, string _title, string _mess, string _butYes, string _butNo);
        void ShowPopups(string _callBackParams, string _title, string _mess, string _butYes, string _butNo, string _butLaiter);
        void ShowAppTryExit(int _language);
        void OnDialogEscape(string _callBackParams);
        void OnDialogClickBut(int _butIndex, string _callBackParams);
        void OnAppTryExit(int _result);
    }
}
