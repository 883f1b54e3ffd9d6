/*
 * Declares a parameterless callback type that returns an object.
 */
using System;
using System.Windows.Forms;
using Microsoft.Office.Interop.Outlook;
using CydeDor;

namespace CydeDor
{
    internal delegate Object InterfaceInvoker();
}
