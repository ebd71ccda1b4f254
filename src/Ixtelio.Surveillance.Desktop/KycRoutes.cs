namespace Ixtelio.Surveillance.Desktop;

using System;
using System.Globalization;

using Ixtelio.Shared.Contracts.Surveillance;

/// <summary>Server routes the KYC desktop client calls: the signed-in user's own profile, KYC, emailed
/// one-time-code slot and security settings, plus the operator's workspace tree and review queue. Fixed routes are
/// relative <c>api/v1/surveillance/...</c> paths; per-record routes are built through the helpers in
/// <see cref="SurveillanceRoutes" />. Guids travel in their "D" (hyphenated) form.</summary>
public static class KycRoutes
{
    /// <summary>The signed-in user's own profile.</summary>
    public const String OwnProfile = "api/v1/surveillance/me/profile";

    /// <summary>The signed-in user's own KYC record - the own half the desktop edit and submit surface pairs
    /// with <c>OwnKycDraft</c>, <c>OwnKycSubmit</c> and <c>OwnKycWithdraw</c>.</summary>
    public const String OwnKyc = "api/v1/surveillance/me/kyc";

    /// <summary>The signed-in user's own KYC draft.</summary>
    public const String OwnKycDraft = "api/v1/surveillance/me/kyc/draft";

    /// <summary>The signed-in user's own KYC submission for operator review.</summary>
    public const String OwnKycSubmit = "api/v1/surveillance/me/kyc/submit";

    /// <summary>The signed-in user's own KYC submission withdrawal.</summary>
    public const String OwnKycWithdraw = "api/v1/surveillance/me/kyc/withdraw";

    /// <summary>The operator's workspace tree.</summary>
    public const String Tree = "api/v1/surveillance/workspace/tree";

    /// <summary>The signed-in user's own security settings.</summary>
    public const String OwnSecurity = "api/v1/surveillance/me/security";

    /// <summary>The signed-in user's own security one-time-code slot.</summary>
    public const String OwnEmailOtp = "api/v1/surveillance/me/security/otp";

    /// <summary>The KYC review queue.</summary>
    public const String Queue = "api/v1/surveillance/kyc/queue";

    /// <summary>The content route of one document behind the signed-in user's own KYC.</summary>
    public static String OwnDocument(Guid documentId) =>
        SurveillanceRoutes.MeKycDocumentsContentByDocumentId(Ident(documentId));

    /// <summary>One user's KYC profile.</summary>
    public static String Profile(Guid userId) =>
        SurveillanceRoutes.KycByUserId(Ident(userId));

    /// <summary>The decision on one section or one field of one user's KYC profile.</summary>
    public static String Decision(Guid userId, String section, String field) =>
        SurveillanceRoutes.KycFieldsDecisionByUserIdSectionField(Ident(userId), section, field);

    /// <summary>Reopens a field of one user's KYC profile within its section.</summary>
    public static String Reopen(Guid userId, String section, String field) =>
        SurveillanceRoutes.KycFieldsReopenByUserIdSectionField(Ident(userId), section, field);

    /// <summary>The content route of one document a subject submitted for KYC.</summary>
    public static String ReviewDocument(Guid userId, Guid documentId) =>
        SurveillanceRoutes.KycDocumentsContentByUserIdDocumentId(Ident(userId), Ident(documentId));

    /// <summary>
    /// Every per-record route helper builds its id segment here, so each guid reaches the server in
    /// one fixed form, 32 hex digits in groups of 8-4-4-4-12 separated by hyphens and lowercase.
    /// Changing the format here changes every built route at once. For example, a guid whose "N"
    /// form is 0123456789abcdef0123456789abcdef appears in the path as
    /// 01234567-89ab-cdef-0123-456789abcdef. The camera row key uses the "N" form instead, so a key
    /// and a route segment for the same guid differ and cannot be compared as strings. Passing the
    /// invariant culture keeps the call independent of the machine's culture settings.
    /// </summary>
    private static String Ident(Guid id) =>
        id.ToString("D", CultureInfo.InvariantCulture);
}
