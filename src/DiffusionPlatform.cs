/*
 * Share destinations as bit flags. Each member is its own bit, so values combine, for example
 * Facebook | Twitter = 2 | 4 = 6.
 */
using System;

[Flags]
public enum DiffusionPlatform : int
{
    Custom = 1 << 0,
    Facebook = 1 << 1,
    Twitter = 1 << 2,
    Weibo = 1 << 3,
    Message = 1 << 4,
    Mail = 1 << 5,
    Print = 1 << 6,
    Copy = 1 << 7,
    AssignToContact = 1 << 8,
    SaveToCameraRoll = 1 << 9,
    ReadingList = 1 << 10,
    Flickr = 1 << 11,
    Vimeo = 1 << 12,
    TencentWeibo = 1 << 13,
    AirDrop = 1 << 14,
}
