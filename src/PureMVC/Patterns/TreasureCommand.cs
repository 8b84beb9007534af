/*
 * Handles a notification by retrieving the TreasureProxy from the facade and switching on the
 * notification's Type string; with no case labels in the switch, no branch runs.
 */
using System;
using Basic.Manager;
using Basic.Managers;
using Basic.Net.Protocol;
using NetProtocol;
using PureMVC.Interfaces;
using UnityEngine;

namespace PureMVC.Patterns
{
    public class TreasureCommand : SimpleCommand
    {
        public static string NAME = "TreasureCommand";
        

        public override void Execute(INotification notification)
        {
            TreasureProxy treasureProxy = Facade.RetrieveProxy(TreasureProxy.NAME) as TreasureProxy;
            string name = notification.Type;
            switch (name)
            {
                 
            }
        }
    }
}
