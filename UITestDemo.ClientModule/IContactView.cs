/*
 * What the contact presenter asks of its view: reload, read or set the selection, and show
 * messages.
 */
using System;
using UITestDemo.Infrastructure.Interface;

namespace UITestDemo.ClientModule
{
    public interface IContactView
    {
        void RefreshContacts();
        String ActiveContact();
        void ShowMessage(String msg);
        void SetSelectedContact(String name);
    }
}
