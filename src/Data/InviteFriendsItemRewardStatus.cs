/// <summary>
/// An invite reward's state: cannot be claimed, can be claimed, claimed.
/// </summary>
public enum InviteFriendsItemRewardStatus
{
	CanNotGet,
	CanGet,
	Got,
}
