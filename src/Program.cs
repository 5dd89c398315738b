/*
 * Runs on an STA thread and sets visual styles and text rendering before any window exists. It
 * then hands startup to DeterminarLogin.
 */
using System;
using System.Windows.Forms;
using DalveRo.Controller.First_Use;

namespace DalveRo
{
    static class Program
    {
        [STAThread]
        static void Main()
        {
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);
            FirstUseController.DeterminarLogin();
        }
    }
}
