/*
 * Collects a user name and password in a login dialog shown when connecting to a URI, and builds a
 * NetworkCredential from them. A name typed as "domain\name" is split on the backslash: GetUser
 * and GetDomena return the two parts. Credential uses the domain overload only when a non-empty
 * domain part exists, and returns null when no user name was entered. OK and Cancel commands are
 * identified by MessageBoxResult.
 */
using Microsoft.Win32;
using DevExpress.Mvvm;
using System.Collections.Generic;
using System.Windows;

namespace PrilaDex.JPK.ViewLayer.ViewModels
{
    public class NetAuthenticateViewModel : ViewModelBase
    {
        #region Properties

        string user;
        string password;
        string message;

        public System.Net.NetworkCredential Credential
        {
            get 
            {
                // This guard also keeps GetDomena and GetUser from running, because both call
                // Split on the field and would throw on null.
                if (string.IsNullOrEmpty(user))
                {
                    return null;
                }
                if (string.IsNullOrEmpty(this.GetDomena()))
                {
                    return new System.Net.NetworkCredential(this.User, this.Password);
                }
                else
                {
                    return new System.Net.NetworkCredential(this.GetUser(), this.Password, this.GetDomena());
                }
            }
        }
        public string User
        {
            get { return user; }
            set { SetProperty(ref user, value, () => User); }
        }

        public string Password
        {
            get { return password; }
            set { SetProperty(ref password, value, () => Password); }
        }

        public string Message
        {
            get { return message; }
            set { SetProperty(ref message, value, () => Message); }
        }
        #endregion Properties

        #region Dialog commands

        public List<UICommand> DialogCommands { get; private set; }
        protected UICommand OKUICommand { get; private set; }
        protected UICommand CancelUICommand { get; private set; }

        #endregion Dialog commands

        #region Contructors


        public NetAuthenticateViewModel(System.Uri uri)
        {
            // The URI appears in the message through its ToString form.
            Message = string.Format("Łączenie z {0}",uri);
            DialogCommands = new List<UICommand>();
            OKUICommand = new UICommand
            {
                Caption = "OK",
                IsDefault = true,
                Id = MessageBoxResult.OK
            };

            CancelUICommand = new UICommand
            {
                Caption = "Anuluj",
                IsCancel = true,
                IsDefault = false,
                Id = MessageBoxResult.Cancel
            };
            DialogCommands.Add(OKUICommand);
            DialogCommands.Add(CancelUICommand);

        }

        #endregion

        public string GetUser()
        {
            string[] user = this.user.Split('\\');
            // Only exactly one backslash counts as domain\name. "a\b\c" splits into three parts,
            // so the full text is returned unchanged.
            if (user != null && user.Length == 2)
            {
                return user[1];
            }
            else
            {
                return this.user;
            }
        }
        public string GetDomena()
        {
            string[] user = this.user.Split('\\');
            if (user != null && user.Length == 2)
            {
                return user[0];
            }
            else
            {
                // With no single backslash there is no domain, which makes Credential use the
                // two-argument constructor.
                return string.Empty;
            }
        }
    }
}
