using System;
using System.Text.Json.Serialization;

namespace Ixtelio.Shared.Contracts.Surveillance;

/// <summary>
/// A tax invoice or credit note with its buyer and seller details, its taxable
/// value and tax split into CGST, SGST and IGST amounts, and its total.
/// </summary>
public sealed record Document(
    [property: JsonPropertyName("id")] Guid Id,
    [property: JsonPropertyName("kind")] string Kind,
    [property: JsonPropertyName("number")] string Number,
    [property: JsonPropertyName("series")] string Series,
    [property: JsonPropertyName("financialYear")] string FinancialYear,
    [property: JsonPropertyName("sequence")] int Sequence,
    [property: JsonPropertyName("orderId")] Guid OrderId,
    [property: JsonPropertyName("refundId")] Guid? RefundId,
    [property: JsonPropertyName("buyerName")] string BuyerName,
    [property: JsonPropertyName("buyerAddress")] string BuyerAddress,
    [property: JsonPropertyName("buyerRegistrationNumber")] string BuyerRegistrationNumber,
    [property: JsonPropertyName("sellerName")] string SellerName,
    [property: JsonPropertyName("sellerRegistrationNumber")] string SellerRegistrationNumber,
    [property: JsonPropertyName("credits")] double Credits,
    [property: JsonPropertyName("taxableValue")] double TaxableValue,
    [property: JsonPropertyName("taxRate")] double TaxRate,
    [property: JsonPropertyName("taxAmount")] double TaxAmount,
    [property: JsonPropertyName("cgstAmount")] double CgstAmount,
    [property: JsonPropertyName("sgstAmount")] double SgstAmount,
    [property: JsonPropertyName("igstAmount")] double IgstAmount,
    [property: JsonPropertyName("total")] double Total,
    [property: JsonPropertyName("currency")] string Currency,
    [property: JsonPropertyName("issuedAtUtc")] DateTimeOffset IssuedAtUtc);
