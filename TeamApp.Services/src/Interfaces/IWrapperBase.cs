/*
 * Defines the single member shared by interfaces that extend it: a UserState with getter and
 * setter, so callers can read or replace the state object; IUserService extends it.
 */
using System.Net.Http;
using System.Text.Json;
using System.Text.Json.Serialization;
using System.Net.Http.Json;
using TeamApp.Services;
using TeamWork.Client.MAUI.Data;
using TeamWork.Core;
using TeamApp.Services.Interfaces;
using TeamApp.State.User;
using TeamApp.Helpers.Static;
using TeamWork.Client.MAUI.Data.Base;
using TeamApp.Models.Helpers;
using TeamApp.Models.ViewModels;
using TeamApp.Services.Wrappers;

namespace TeamApp.Services.Interfaces
{
    public interface IWrapperBase
    {
        public UserState UserState { get; set; }
    }
}
