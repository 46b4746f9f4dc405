/*
 * Checks the save file behind SecurePlayerPrefs. A written best must not appear as plain text in
 * PlayerPrefs.path yet must be read back by a later start. A missing or altered file yields volume
 * 1 and best 0.
 */
using System.IO;
using UnityEngine;
using Xunit;

public class PrefsTests
{
	[Fact]
	public void SavedPreferencesAreEncryptedAndReadBackByALaterStart()
	{
		Play.Start();
		SecurePlayerPrefs.SetInt(Keys.best, 742);
		SecurePlayerPrefs.SetInt(Keys.volume, 0);
		SecurePlayerPrefs.WriteChannel();
		Assert.DoesNotContain("742", File.ReadAllText(PlayerPrefs.path));
		Play.Start(later: true);
		Assert.Equal(742, SecurePlayerPrefs.GetInt(Keys.best));
		Assert.Equal(0, SecurePlayerPrefs.GetInt(Keys.volume));
	}

	[Fact]
	public void AMissingOrDamagedSaveGivesTheDefaults()
	{
		Play.Start();
		Assert.Equal(1, SecurePlayerPrefs.GetInt(Keys.volume));
		Assert.Equal(0, SecurePlayerPrefs.GetInt(Keys.best));
		SecurePlayerPrefs.SetInt(Keys.best, 9);
		SecurePlayerPrefs.SetInt(Keys.volume, 0);
		SecurePlayerPrefs.WriteChannel();
		// Inserting text after every tab damages each stored entry, so none can be read back.
		File.WriteAllText(PlayerPrefs.path, File.ReadAllText(PlayerPrefs.path).Replace("\t", "\tAAAA"));
		Play.Start(later: true);
		Assert.Equal(1, SecurePlayerPrefs.GetInt(Keys.volume));
		Assert.Equal(0, SecurePlayerPrefs.GetInt(Keys.best));
	}
}
