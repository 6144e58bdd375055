/*
 * Defines a posted trade and the offers made against it, with an ITradeOffer pointing back to its
 * trade through TradeId. Every property on both is nullable and settable, so a half-filled record
 * can be represented and readers must check for null before use.
 */
namespace TeamWork.Core
{
    using System;

    public interface ITrade
    {
        int? Id { get; set; }
        int? ShiftId { get; set; }
        int? EmployeeId { get; set; }
        DateTime? Expires { get; set; }
        short? Status { get; set; }
        string Note { get; set; }
        DateTime? Created { get; set; }
        DateTime? Updated { get; set; }
        string UpdateUserType { get; set; }
        int? UpdateUserId { get; set; }
    }

    public interface ITradeOffer
    {
        int? Id { get; set; }
        int? TradeId { get; set; }
        int? EmployeeId { get; set; }
        int? ShiftId { get; set; }
        short? Priority { get; set; }
        short? Status { get; set; }
        string Note { get; set; }
        DateTime? Created { get; set; }
        DateTime? Updated { get; set; }
        string UpdateUserType { get; set; }
        int? UpdateUserId { get; set; }
    }
}
