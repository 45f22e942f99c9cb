/*
 * Checks closing and publishing stories, the limit of ten published stories, and the gallery that
 * lists them. Stories are seeded with Story, and closed with SceneProperties.CloseStory where they
 * should count as published. SetStories then reloads the lists that the assertions read.
 */
using System.IO;
using TouchScript.Gestures;
using UnityEngine;
using Xunit;
using static Host;

public class StoryTests : AppTest {
	static void BuildClose() {
		Player.Build(() => Make("Close", null, typeof(TapGesture), typeof(CloseStory)).GetComponent<CloseStory>().NextScene = "Stories");
		Player.Frame();
	}

	[Fact]
	public void AClosedStoryIsPublishedUnderItsTypedName() {
		Story("Story5", 3, 2);
		BuildClose();
		// The typed name reaches Close through Input.inputString and is cut to its first 21
		// characters, "The fairy and the dra".
		Input.inputString = "The fairy and the dragon";
		Player.Frame();
		Tap(GameObject.Find("Close"));
		Assert.Equal("Stories", RunUntilLoad(0.02f));
		// After two reloads, each list still holds a single entry.
		SceneProperties.SetStories();
		SceneProperties.SetStories();
		Assert.Equal(new[] { "Story5" }, SceneProperties.publishedStories);
		Assert.Equal(new[] { "The fairy and the dra" }, SceneProperties.storiesName);
		Assert.Equal(new[] { 2 }, SceneProperties.publishedPages);
		// Closing clears the working story and sets the working page to 0.
		Assert.Equal(string.Empty, SceneProperties.workingStory);
		Assert.Equal(0, SceneProperties.workingPage);
	}

	[Fact]
	public void AStoryWithoutANameIsNotClosed() {
		Story("Story5", 1, 1);
		BuildClose();
		Tap(GameObject.Find("Close"));
		// With no name typed, nothing loads within 0.1 seconds and the story stays open and
		// unpublished.
		Assert.Equal(string.Empty, RunUntilLoad(0.1f));
		Assert.Empty(SceneProperties.publishedStories);
		Assert.Equal("Story5", SceneProperties.workingStory);
	}

	[Fact]
	public void TenPublishedStoriesAskToDeleteThemAndTheWorkingStoryStays() {
		// Publishes Story0 to Story9 as Name0 to Name9, then leaves Story99 as the working story.
		for (int i = 0; i < 10; i++) {
			Directory.CreateDirectory(Data + "/Story" + i);
			Story("Story" + i, 1, 1);
			SceneProperties.CloseStory("Name" + i);
		}
		Directory.CreateDirectory(Data + "/Story99");
		Story("Story99", 1, 1);
		Player.Build(() => {
			Make("EndStory", null, typeof(ShowEndStoryButton)).GetComponent<ShowEndStoryButton>().deleteStoryText = Make("DeletePrompt", null);
			GameObject.Find("DeletePrompt").SetActive(false);
			Make("Delete", null, typeof(TapGesture), typeof(DeleteStory));
			Make("BackButton", null, typeof(TapGesture), typeof(AudioSource), typeof(ParticleSystem), typeof(SwitchSceneHandler)).GetComponent<SwitchSceneHandler>().NextScene = "Menu";
			Make("Logger", null, typeof(FlurryLog)).tag = "FlurryLogger";
		});
		Player.Frame();
		// Ten published stories hide EndStory and show the delete prompt. Delete removes the
		// published folders (checked here on Story4), clears all names and loads Menu, while
		// Story99 stays.
		Assert.Null(GameObject.Find("EndStory"));
		Assert.NotNull(GameObject.Find("DeletePrompt"));
		Tap(GameObject.Find("Delete"));
		Assert.Equal("Menu", RunUntilLoad(0.02f));
		Assert.False(Directory.Exists(Data + "/Story4"));
		Assert.True(Directory.Exists(Data + "/Story99"));
		SceneProperties.SetStories();
		Assert.Empty(SceneProperties.storiesName);
		Assert.Equal("Story99", SceneProperties.workingStory);
	}

	[Fact]
	public void AGallerySlotOpensItsStoryAtPageOne() {
		// StoryA and StoryB are published and StoryW stays open. After the gallery loads, the
		// working story is empty, StoryB's slot sits at Place1, and Place2 is empty.
		Story("StoryA", 1, 3);
		SceneProperties.CloseStory("First");
		Story("StoryB", 1, 5);
		SceneProperties.CloseStory("Second");
		Story("StoryW", 2, 4);
		Player.Build(() => {
			GameObject slot = MakePrefab("Slot", "Untagged", typeof(TextMesh), typeof(MeshRenderer), typeof(TapGesture), typeof(AudioSource), typeof(ParticleSystem), typeof(StoryHandler));
			slot.GetComponent<StoryHandler>().NextScene = "StoryCreatorPage";
			Transform[] places = new Transform[10];
			for (int i = 0; i < places.Length; i++) {
				places[i] = Make("Place" + i, null).transform;
				places[i].position = new Vector3(i, 2, 0);
			}
			StoriesLoader loader = Make("Loader", null, typeof(StoriesLoader)).GetComponent<StoriesLoader>();
			loader.slotPrevPrefab = slot;
			loader.storieSlots = places;
		});
		Player.Frame();
		Assert.Equal(string.Empty, SceneProperties.workingStory);
		Assert.Equal(0, GameObject.Find("Place2").transform.childCount);
		Transform second = GameObject.Find("Place1").transform.GetChild(0);
		Assert.Equal("Second", second.GetComponent<TextMesh>().text);
		Assert.Equal(new Vector3(1, 2, 0), second.position);
		// Tapping StoryB's slot opens it at page 1, with maxPages and prevMaxPages both 5 and
		// previewStory set.
		Tap(second.gameObject);
		Assert.Equal("StoryCreatorPage", RunUntilLoad(1.1f));
		Assert.Equal("StoryB", SceneProperties.workingStory);
		Assert.Equal("StoryB", SceneProperties.previewStory);
		Assert.Equal(5, SceneProperties.maxPages);
		Assert.Equal(5, SceneProperties.prevMaxPages);
		Assert.Equal(1, SceneProperties.workingPage);
	}
}
